/*
 * Fires missiles from this object on a fixed interval drawn once at Start between minTime and
 * maxTime. Each missile is created at offsetX, offsetY from this object and pushed by a random
 * force within the min and max ranges. stopFiring or game over ends the loop.
 */
using UnityEngine;
using System.Collections;
using MoreMountains.InfiniteRunnerEngine;
using MoreMountains.Tools;

namespace MoreMountains.InfiniteRunnerEngine
{
	public class TaltevelFire : MonoBehaviour
	{
		IEnumerator coroutine;
		public GameObject misslePrefab;
		public GameObject parentObj;
		public float minTime = 1.0f, maxTime = 10.0f,minX = 1.0f, maxX = 1.0f, minY = 1.0f, maxY = 1.0f,offsetX = 0.5f, offsetY = 2.0f;
		// Use this for initialization
		void Start ()
		{
			runAction ();
		}

		IEnumerator wait (float waitTime){
			while (true) {
				yield return new WaitForSeconds (waitTime);
				spawnMissle ();
			}
		}
		void runAction (){
			float time = Random.Range (minTime, maxTime);
			// The interval is chosen only once, so if the pick is 4.2 s, a missile fires every 4.2
			// s until stopped.
			coroutine = wait (time);
			StartCoroutine (coroutine);

		}

		void spawnMissle(){			
			GameObject go = GameObject.Instantiate (misslePrefab);
			// With the default ranges, minX = maxX = 1 and minY = maxY = 1, so the force is always
			// (1, 1, 0).
			Vector3 forceAmount = new Vector3 (Random.Range (minX, maxX), Random.Range (minY, maxY), 0);
			go.transform.position = new Vector3(gameObject.transform.position.x + offsetX,gameObject.transform.position.y + offsetY,0);
			RigidbodyInterface rb = go.GetComponent<RigidbodyInterface> ();
			rb.AddForce (forceAmount);
		}
		public void stopFiring(){
			StopCoroutine (coroutine);
		}

		// Update is called once per frame
		void Update ()
		{
			if (GameManager.Instance.Status == GameManager.GameStatus.GameOver) {
				// Runs once at game over, then this component stops updating; a CallBackManager
				// object must exist.
				StopCoroutine (coroutine);
				callBackManager cbm = GameObject.Find ("CallBackManager").GetComponent<callBackManager> ();
				cbm.runAction ();
				enabled = false;
			}
		}
	}
}
