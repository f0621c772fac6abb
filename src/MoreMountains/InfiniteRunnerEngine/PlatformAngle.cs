/*
 * Instantly turns a grounded player by setAngle on z when it enters this trigger and rotation is
 * set.
 */
using MoreMountains.Tools;
using UnityEngine;

namespace MoreMountains.InfiniteRunnerEngine
{
	public class PlatformAngle : MonoBehaviour
	{
		public float setAngle;
		public bool rotation;
		private Jumper jumper;
		// Use this for initialization
		void Start ()
		{
		}
		protected virtual void OnTriggerEnter2D(Collider2D other)
		{

			this.jumper = other.GetComponent<Jumper>();
			// The tag test runs first, so a collider without a Jumper is skipped before _grounded
			// is read.
			if (other.CompareTag("Player") && jumper._grounded == true && rotation == true)
			{
				iTween.RotateAdd(other.gameObject, iTween.Hash("name", "rotate", "z", setAngle, "time", 0f, "loopType", "none"));
			}
		}
		// Update is called once per frame
		void Update ()
		{
			
		}
	}
}
