/*
 * When the player enters, sets the object named Police to speed -1 and hides this object's sprite.
 * Once per Jumper, it also multiplies level speed by 1.5 for 1.5 seconds. A coroutine sets the
 * Police speed to speedHolder (2) after five seconds and keeps setting it every five seconds after
 * that.
 */
using UnityEngine;
using System.Collections;
using MoreMountains.Tools;

namespace MoreMountains.InfiniteRunnerEngine{

	public class SpeedLogic : MonoBehaviour {
		public GameObject chaser;
		private MovingObject mo;
		private Jumper jumper;
		RigidbodyInterface _rigidbodyInterface ;
		private IEnumerator coroutine;
		float speedHolder = 2f;
		// Use this for initialization
		void Start () {
			
		}
		protected virtual void OnTriggerEnter2D(Collider2D other)
		{
			if(other.CompareTag("Player"))
			{
				jumper = other.GetComponent<Jumper> ();
				chaser = GameObject.Find("Police");
				mo = chaser.GetComponent<MovingObject>();
				mo.Speed = -1f;
				coroutine = waitSpeed (5.0f); 
				StartCoroutine(coroutine);
				SpriteRenderer sr = gameObject.GetComponent<SpriteRenderer> ();
				sr.enabled = false;
				// tempSpeedUp is set here and never cleared in this class, so later entries skip
				// the multiplier while it stays true.
				if(!jumper.tempSpeedUp){
					LevelManager.Instance.TemporarilyMultiplySpeed (1.5f, 1.5f);
					jumper.tempSpeedUp = true;
				}
			}
		}
		private IEnumerator waitSpeed(float waitTime)
		{
			while(true)
			{
				yield return new WaitForSeconds (waitTime);
				mo.Speed = speedHolder;
			}
		}
		// Update is called once per frame
		void Update () {
			
		}
	}
}
