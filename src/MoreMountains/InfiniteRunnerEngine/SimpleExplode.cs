/*
 * Stops and explodes this object when it meets a kind of object enabled by its flags. That means
 * anything on layer 8 when ground is set, or an object tagged BadBomb, GoodBomb, Mafia or Player
 * when the matching flag is set. Each match zeroes the rigidbody velocity, sets the Animator's
 * explode bool and plays the explosion clip if one is assigned.
 */
using UnityEngine;
using MoreMountains.Tools;
using EazyTools.SoundManager;

namespace MoreMountains.InfiniteRunnerEngine
{
	public class SimpleExplode : MonoBehaviour {
		public bool ground = true;
		public bool badbomb;
		public bool mafia;
		public bool player;
		public bool goodbomb;
		public AudioClip explosion;
		// Use this for initialization
		void Start () {

		}
		protected virtual void OnTriggerEnter2D(Collider2D other)
		{
			// The checks are separate ifs, so one contact can match more than one and play the
			// clip more than once.
			if (ground && other.gameObject.layer == 8) {
				gameObject.GetComponent<RigidbodyInterface> ().Velocity = Vector3.zero;
				this.gameObject.GetComponent<Animator> ().SetBool ("explode", true);
				if (explosion != null){
					SoundManager.PlaySound (explosion);
				}
			}

			if(badbomb && other.CompareTag("BadBomb"))
			{
				gameObject.GetComponent<RigidbodyInterface> ().Velocity = Vector3.zero;
				this.gameObject.GetComponent<Animator> ().SetBool ("explode", true);
				if (explosion != null){
					SoundManager.PlaySound (explosion);
				}
			}
			if(goodbomb && other.CompareTag("GoodBomb"))
			{
				gameObject.GetComponent<RigidbodyInterface> ().Velocity = Vector3.zero;
				this.gameObject.GetComponent<Animator> ().SetBool ("explode", true);
				if (explosion != null){
					SoundManager.PlaySound (explosion);
				}
			}

			if(mafia && other.CompareTag("Mafia"))
			{
				gameObject.GetComponent<RigidbodyInterface> ().Velocity = Vector3.zero;
				this.gameObject.GetComponent<Animator> ().SetBool ("explode", true);
				if (explosion != null){
					SoundManager.PlaySound (explosion);
				}
			}

			if(player && other.CompareTag("Player"))
			{
				gameObject.GetComponent<RigidbodyInterface> ().Velocity = Vector3.zero;
				this.gameObject.GetComponent<Animator> ().SetBool ("explode", true);
				if (explosion != null){
					SoundManager.PlaySound (explosion);
				}
			}

			// This runs on every trigger entry, matched or not, so any contact disables this
			// object's MovingObject.
			MovingObject mo = gameObject.GetComponent<MovingObject> ();
			if (mo) {
				mo.enabled = false;
			}
		}
		// Update is called once per frame
		void Update () {
	
		}
	}
}
