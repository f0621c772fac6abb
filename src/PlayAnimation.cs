/*
 * Sets a named Animator bool at Start, or on Player contact when colliderTrigger is set. fireEvent
 * clears that bool, and after a random wait between minWaitTime and maxWaitTime a coroutine sets
 * idle.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using MoreMountains.Tools;
using UnityEngine;
using UnityEngine.UI;

public class PlayAnimation : MonoBehaviour
{
	public string animationParameter;
	public bool random;
	public Animator animator;
	public float minWaitTime;
	public float maxWaitTime;
	private float randomTime;
	private IEnumerator coroutine;
	public bool colliderTrigger;

	// Use this for initialization
	void Start ()
	{
		if (colliderTrigger == false) {
			animator.SetBool (animationParameter, true);
		}
	}
	protected virtual void OnTriggerEnter2D(Collider2D other)
	{
		
		if (other.CompareTag("Player") && colliderTrigger == true)
		{
			animator.SetBool (animationParameter, true);
		}
	}
	public void fireEvent(){
		animator.SetBool (animationParameter, false);
		randomTime = UnityEngine.Random.Range(minWaitTime, maxWaitTime);
		// Stopping earlier timers means each fireEvent restarts the wait; the loop then sets idle
		// again after every further wait.
		StopAllCoroutines();
		coroutine = wait(randomTime);
		StartCoroutine(coroutine);

	}
	private IEnumerator wait(float waitTime)
	{
		while(true)
		{
			yield return new WaitForSeconds(waitTime);
			animator.SetBool ("idle", true);
		}
		
	}
	// Update is called once per frame
	void Update ()
	{
	}
}
