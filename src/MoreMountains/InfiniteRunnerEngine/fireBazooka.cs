/*
 * Each spawnBazookaMissle call instantiates missle and names it with a running count. It places
 * the missile 0.5 left of and 2 above this object, then pushes it with a fixed force of (50, 55).
 */
using UnityEngine;
using MoreMountains.Tools;

namespace MoreMountains.InfiniteRunnerEngine{
	public class fireBazooka : MonoBehaviour {
		public GameObject missle;
		public int misslesLauched;
		// Use this for initialization
		void Start () {
			
		}
		public void spawnBazookaMissle() {
			misslesLauched++;
			GameObject go = Instantiate (missle);
			// Names run missle_1, missle_2 and so on, so no two missiles from this launcher share
			// a name.
			go.name = "missle_"+misslesLauched;
			go.transform.position = new Vector3(this.gameObject.transform.position.x - 0.5f, this.gameObject.transform.position.y + 2f,0f);
			Vector3 force = new Vector3 (50f, 55f, 0f);
			go.GetComponent<RigidbodyInterface> ().AddForce (force);
		}
		// Update is called once per frame
		void Update () {
			
		}
	}
}
