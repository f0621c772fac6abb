using UnityEngine;
using System.Collections.Generic;

namespace MoreMountains.InfiniteRunnerEngine{
	public class randomIcon : MonoBehaviour{
		public List<Sprite> icon;
		private SpriteRenderer sr;
		// Use this for initialization
		void Start () {
			// Integer Random.Range excludes Count, so the index is always valid; an empty list
			// makes it throw.
			int index = Random.Range (0, icon.Count);
			sr = this.gameObject.GetComponent<SpriteRenderer> ();
			sr.sprite = icon[index];
		}
		// Update is called once per frame
		void Update () {
			
		}	}
}
