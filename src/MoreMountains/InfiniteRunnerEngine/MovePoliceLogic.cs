/*
 * Drives a chase in two LeanTween moves. Start slides the object firstDistance to the right over
 * firstTime; waitAndGo then waits a random time and slides it secondDistance further over
 * secondTime. Finally hide posts two notifications, adds speed and deactivates every object in
 * gos.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using MoreMountains.Tools;
using MoreMountains.InfiniteRunnerEngine;

namespace MoreMountains.InfiniteRunnerEngine {
	public class MovePoliceLogic : MonoBehaviour
	{
		public GameObject[] gos;
		public Sprite iconPolice;
		public Sprite iconVespaGuy;
		public int tweenID;
		public float firstTime = 25f;
		public float secondTime = 5f;
		public float minTime = 5f;
		public float maxTime = 15f;
		public float firstDistance = 620f;
		public float secondDistance = 100f;
	
		// Use this for initialization
		void Start ()
		{
			// With the defaults this is 620 units in 25 seconds, about 24.8 units per second.
			tweenID = LeanTween.move (gameObject, new Vector2 (gameObject.transform.position.x + firstDistance, gameObject.transform.position.y), firstTime).setOnComplete (waitAndGo).id;
		}
		void waitAndGo(){
			
			float waitTime = UnityEngine.Random.Range(minTime, maxTime);
			LeanTween.move (gameObject, new Vector2 (gameObject.transform.position.x + secondDistance, gameObject.transform.position.y), secondTime).setDelay (waitTime).setOnComplete (hide);
			
		}

		void hide(){
			ChallengeManager cm = LevelManager.Instance.CurrentPlayableCharacters[0].GetComponent<ChallengeManager>();
			cm.NotificationWindow ("We have lost them!", 1f, iconPolice);
			LevelManager.Instance.AddSpeed(10);
			cm.NotificationWindow ("Now lets get to the safe house!", 1f, iconVespaGuy);
			foreach (GameObject go in gos){
				go.SetActive(false);
			}
		}
		public void pauseMovement(float time)
		{
			// pauseAll and resumeAll act on every LeanTween tween, not only this object's.
			LeanTween.pauseAll();
			// Stopping earlier coroutines keeps a single resume timer running, so a second call
			// restarts the countdown.
			StopAllCoroutines();
			IEnumerator cor = this.wait(time);
			StartCoroutine(cor);
			
		}
		private IEnumerator wait(float time)
		{	
			while(true)
			{
				yield return new WaitForSeconds(time);
				LeanTween.resumeAll();
			}		
		}

		// Update is called once per frame
		void Update ()
		{
		
		}
	}
}
