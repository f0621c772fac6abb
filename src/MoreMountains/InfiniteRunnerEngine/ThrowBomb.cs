/*
 * Spawns thrown bombs and resets the throw animation. spawnBomb numbers each new bomb, places it
 * above and just left of the thrower, and launches it with random force and torque. resetAnimation
 * clears the throw flag that fireButton.fireBomb sets and resets the player's Jumper position.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using MoreMountains.Tools;
using MoreMountains;
namespace MoreMountains.InfiniteRunnerEngine
{	
	public class ThrowBomb : MonoBehaviour
	{
		public GameObject bombPrefab;
		public int bombsThrown;
		private IEnumerator coroutine;
		public float minTime = 1f;
		public float maxTime = 10f;
		public float minX = 1f;
		public float maxX = 1f;
		public float minY = 1f;
		public float maxY = 1f;
		public float minTorque = 10f;
		public float maxTorque = 50f;
		
		
		
	
		// Use this for initialization
		void Start ()
		{
		
		}
		public void resetAnimation()
		{
			gameObject.GetComponent<Animator>().SetBool("throw", false);
			LevelManager.Instance.CurrentPlayableCharacters[0].GetComponent<Jumper>().ResetPosition();
		}
		public void spawnBomb()
		{
			bombsThrown += 1;
			GameObject bomb = Instantiate(bombPrefab);
			// Appending the running count keeps bomb names unique, which TaltevelProgressBar
			// relies on to tell bombs apart.
			bomb.name = bomb.name + "_" + bombsThrown;
			RigidbodyInterface rb;
			Vector3 vect = new Vector3(UnityEngine.Random.Range(minX, maxX), UnityEngine.Random.Range(minY, maxY), 0f);
			
			bomb.transform.position = new Vector3(gameObject.transform.position.x - 0.5f, gameObject.transform.position.y + 3.2f, 0f);
			
			rb = bomb.GetComponent<RigidbodyInterface>();
			rb.AddForce(vect);
			bomb.GetComponent<Rigidbody2D>().AddTorque(UnityEngine.Random.Range(minTorque, maxTorque));
		}
	
		// Update is called once per frame
		void Update ()
		{
		
		}
	}
}
