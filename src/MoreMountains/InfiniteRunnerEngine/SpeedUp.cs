/*
 * Trigger zone that acts on the player when it enters and when it leaves. On entry it switches the
 * sprite from frame 0 to 1, pushes the player right, rotates the Jumper by the negated z angle of
 * this object and starts a position reset. On exit it pushes the player up by upForce and resets
 * the position again.
 */
using UnityEngine;
using MoreMountains.Tools;

namespace MoreMountains.InfiniteRunnerEngine{
	public class SpeedUp : MonoBehaviour {

		RigidbodyInterface _rigidbodyInterface;
		Jumper jumper;
		public float upForce;
		// Use this for initialization
		void Start () {
			
		}
		protected virtual void OnTriggerEnter2D(Collider2D other)
		{
			if(other.CompareTag("Player"))
			{
				SpriteManager sm = other.GetComponent<SpriteManager> ();
				if(sm.currentFrame == 0){
					sm.setAnimation(1);
				}
				// This is the z rotation in degrees, so an object turned to 20 gives rotate(-20).
				float rotation = transform.rotation.eulerAngles.z;
				jumper = other.GetComponent<Jumper> ();
				_rigidbodyInterface = other.GetComponent<RigidbodyInterface> ();
				_rigidbodyInterface.AddForce (Vector3.right * 3f); 
				jumper.rotate (-rotation);
				jumper.ResetPositionSpeed = 0.1f;
				jumper.ResetPosition ();
			}
		}
		protected virtual void OnTriggerExit2D(Collider2D other)
		{
			if(other.CompareTag("Player"))
			{
				_rigidbodyInterface = other.GetComponent<RigidbodyInterface> ();
				jumper = other.GetComponent<Jumper> ();
				_rigidbodyInterface.AddForce (Vector3.up * upForce); 
				jumper.ResetPositionSpeed = 0.1f;
				jumper.ResetPosition ();
			}
		}
		// Update is called once per frame
		void Update () {
			
		}
	}
}
