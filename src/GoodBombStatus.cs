/*
 * Makes a bomb explode by setting its Animator's explode flag. This happens either after a random
 * delay started from Start, or at once when the bomb touches an object tagged BadBomb or Mafia or
 * on layer 8; on contact it also speeds up the animation and plays the sound.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using MoreMountains.Tools;

public class GoodBombStatus : MonoBehaviour
{
	private IEnumerator coroutine;
	public bool isExploding;
	public AudioClip explosion;
	public float minTime = 1f;
	public float maxTime = 15f;

	// Use this for initialization
	void Start ()
	{
		runAction ();
	}
	protected virtual void OnTriggerEnter2D(Collider2D other)
	{
		if (other.CompareTag ("BadBomb") || other.CompareTag ("Mafia") || other.gameObject.layer == 8) {

			Animator animator = gameObject.GetComponent<Animator> ();
			animator.speed = 5f;
			animator.SetBool ("explode", true);
			if(explosion)
			{
				EazyTools.SoundManager.SoundManager.PlaySound(explosion);
			}
			
		}
	}
	public void runAction()
	{
		float waitTime = UnityEngine.Random.Range(minTime, maxTime);
		coroutine = wait(waitTime);
		StartCoroutine(coroutine);
	}

	private IEnumerator wait(float waitTime)
	{
		
		// Keeps setting the flag again after every further delay of the same length.
		while(true)
		{
			yield return new WaitForSeconds(waitTime);
			gameObject.GetComponent<Animator>().SetBool("explode", true);
		}
		
	}
	public void bombExploding()
	{
		isExploding = true;
	}

	// Update is called once per frame
	void Update ()
	{
	
	}
	
}
