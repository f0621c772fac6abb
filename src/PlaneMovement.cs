/*
 * Flies a plane back and forth between x = -60 and x = 60 on LeanTween legs of random length,
 * turning it to face each way. Every leg stops the previous leg's coroutine and starts a new
 * spawner, which drops the missile prefab for the current direction at the plane's position at a
 * fixed random interval. Start also adds a looping vertical iTween shake.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using MoreMountains.Tools;
using MoreMountains.InfiniteRunnerEngine;
public class PlaneMovement : MonoBehaviour
{
	private IEnumerator coroutine;
	public GameObject misslePrefabRL;
	public GameObject misslePrefabLR;
	public float minTime = 4f;
	public float maxTime = 8f;
	public float minTimeMissle = 0.5f;
	public float maxTimeMissle = 4f;
	private bool rightLeft = true;
	
	public enum DirectionStatus {
		RightToLeft,
		LeftToRight
		
	}
	public DirectionStatus direction{ get; set; }
	
	// Use this for initialization
	void Start ()
	{
		rightToLeft ();
		// Moves 0.7 up and back every 0.3 seconds with a linear ping-pong.
		iTween.MoveBy (gameObject, iTween.Hash("name", "helicopterVibrate", "y", .7, "easeType", "linear", "loopType", "pingPong", "time", 0.3f));
	}
	void rightToLeft(){
		direction =DirectionStatus.RightToLeft;
		StopAllCoroutines ();
		rightLeft = true;
		gameObject.transform.localRotation = Quaternion.Euler (0f, 0f, 0f);
		float waitTime = UnityEngine.Random.Range(minTime, maxTime);
		LeanTween.move (gameObject, new Vector3 (-60f, gameObject.transform.position.y, 0f), waitTime).setOnComplete (leftToRight);
		startMissle ();
	}
	void leftToRight(){
		direction =DirectionStatus.LeftToRight;
		StopAllCoroutines ();
		rightLeft = false;
		// Euler (180, 0, 180) equals a 180 degree turn about y, which mirrors the plane to face
		// right.
		gameObject.transform.localRotation = Quaternion.Euler (180f, 0f, 180f);
		float waitTime = UnityEngine.Random.Range(minTime, maxTime);
		LeanTween.move (gameObject, new Vector3 (60f , gameObject.transform.position.y, 0f), waitTime).setOnComplete (rightToLeft);
		startMissle ();
	}
	void startMissle(){
		
		// For example, a 2 second interval on a 6 second leg gives missiles at about 2, 4 and
		// possibly 6 seconds before the next leg restarts the timer.
		float waitTime = UnityEngine.Random.Range(minTimeMissle, maxTimeMissle);
		coroutine = wait(waitTime);
		StartCoroutine(coroutine);
	}
	
	private IEnumerator wait(float waitTime)
	{
		
		while(true)
		{
			yield return new WaitForSeconds(waitTime);
			spawnMissle();
		}
		
	}
	public void stopAllTweens(){
		// cancelAll cancels every LeanTween tween, not only this plane's.
		LeanTween.cancelAll();
	}
	void spawnMissle(){
		GameObject missle;
		if (rightLeft == true) {
			missle = Instantiate (misslePrefabRL);
		} else {
			missle = Instantiate (misslePrefabLR);
		}
			
		missle.transform.position = new Vector3 (gameObject.transform.position.x, gameObject.transform.position.y, 0f);

	}
	// Update is called once per frame
	void Update ()
	{
	}
	
}
