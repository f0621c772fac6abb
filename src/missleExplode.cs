/*
 * Sets a missile's explode flag and plays the explosion clip when it touches an object tagged
 * Player or GoodBomb.
 */
using UnityEngine;
using MoreMountains.Tools;
using MoreMountains.InfiniteRunnerEngine;

public class missleExplode : MonoBehaviour
{
	public AudioClip explosion;

	// Use this for initialization
	void Start ()
	{
	
	}
	protected virtual void OnTriggerEnter2D(Collider2D other)
	{
		if (other.CompareTag ("Player")) {
			gameObject.GetComponent<Animator>().SetBool("explode", true);
			// Unity's bool test on the clip is false when none is assigned or it was destroyed, so
			// the sound is skipped in those cases.
			if(explosion)
			{
				EazyTools.SoundManager.SoundManager.PlaySound(explosion);
			}
		}
		if (other.CompareTag ("GoodBomb")) {
			gameObject.GetComponent<Animator>().SetBool("explode", true);
			if(explosion)
			{
				EazyTools.SoundManager.SoundManager.PlaySound(explosion);
			}

		}

	}


	// Update is called once per frame
	void Update ()
	{
	
	}
}
