/*
 * When a GoodBomb enters this trigger and is not already exploding, the bomb's velocity is set to
 * zero, its animator runs five times faster and its explode flag is set. Bombs that are already
 * exploding are ignored.
 */
using UnityEngine;
using MoreMountains.InfiniteRunnerEngine;
using MoreMountains.Tools;

namespace MoreMountains.InfiniteRunnerEngine
{
	public class TaltevelHit : MonoBehaviour
	{
		// Use this for initialization
		void Start ()
		{

		}
		protected virtual void OnTriggerEnter2D(Collider2D other)
		{
			if (other.CompareTag("GoodBomb") && !other.GetComponent<GoodBombStatus>().isExploding)
			{	
				RigidbodyInterface rb = other.GetComponent<RigidbodyInterface> ();
				rb.Velocity = Vector3.zero;
				Animator animator = other.GetComponent<Animator> ();
				animator.speed = 5.0f;
				animator.SetBool ("explode", true);
			}
		}
		// Update is called once per frame
		void Update ()
		{
		}
	}
}
