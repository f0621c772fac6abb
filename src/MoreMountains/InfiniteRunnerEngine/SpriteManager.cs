/*
 * Swaps this object's SpriteRenderer sprite to an entry of sprites and records its index in
 * currentFrame, which other triggers read.
 */
using UnityEngine;
using System.Collections.Generic;

namespace MoreMountains.InfiniteRunnerEngine{
	public class SpriteManager : MonoBehaviour {

		public List<Sprite> sprites;
		SpriteRenderer spriteRenderer;
		public int currentFrame;
		// Use this for initialization
		void Start () {
			currentFrame = 0;
			spriteRenderer = gameObject.GetComponent<SpriteRenderer> ();
		}
		/// <summary>
		/// frame must be a valid index into sprites, and Start must have run first so the renderer
		/// is cached.
		/// </summary>
		public void setAnimation(int frame)
		{
			currentFrame = frame;
			spriteRenderer.sprite = sprites [frame];
		}
		// Update is called once per frame
		void Update () {
			
		}
	}
}
