/*
 * Holds a missile still for a random 1.5 to 3 seconds, then enables its MovingObject and activates
 * its direct children.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using MoreMountains.Tools;
using UnityEngine;

namespace MoreMountains.InfiniteRunnerEngine {
	public class missleMovement : MonoBehaviour
	{
		private IEnumerator coroutine;
		private float minTime = 1.5f;
		private float maxTime = 3f;
		
		
		// Use this for initialization
		void Start ()
		{
			float waitTime = UnityEngine.Random.Range(minTime, maxTime);
			coroutine = wait(waitTime);
			StartCoroutine(coroutine);
		}
		
		private IEnumerator wait(float waitTime)
		{
			
			// The loop repeats this after every further delay of the same length, so anything
			// switched off again is turned back on.
			while(true)
			{
				yield return new WaitForSeconds(waitTime);
				gameObject.GetComponent<MovingObject>().enabled = true;
				foreach (Transform child in gameObject.transform)
				{
					child.gameObject.SetActive(true);
				}
				
			}
			
		}
		
		// Update is called once per frame
		void Update ()
		{
			
		}
		
	}
}
