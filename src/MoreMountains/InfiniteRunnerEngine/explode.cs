/*
 * Bomb that explodes on contact with a Player or Mafia object or, when randomTimer is set, when a
 * fuse started in Start runs out. Exploding sets the Animator's explode bool, plays the clip if
 * there is one and raises isExploding, which enemyDamage reads.
 */
using UnityEngine;
using System.Collections;
using EazyTools.SoundManager;

namespace MoreMountains.InfiniteRunnerEngine{

	public class explode : MonoBehaviour {
		public float minTime = 1f;
		public float maxTime = 10f;
		public bool randomTimer = true;
		private float randomTime;
		private IEnumerator coroutine;
		private IEnumerator coroutine2;
		private IEnumerator coroutine3;
		private Animator animator ;
		public bool isExploding;
		public bool scaleExplosion;
		public float scale;
		public AudioClip explosion;

		// Use this for initialization
		void Start () {
			animator = gameObject.GetComponent<Animator> ();
			if(randomTimer){
				// The fuse length is drawn between minTime and maxTime, which is 1 to 10 seconds
				// by default.
				randomTime = Random.Range (minTime, maxTime);
				coroutine = fuse (randomTime); 
				StartCoroutine(coroutine);
			}
		}
		protected virtual void OnTriggerEnter2D(Collider2D other)
		{
			// Contact does not check isExploding, so each new Player or Mafia entry plays the
			// sound again.
			if((other.CompareTag("Player")) ||(other.CompareTag("Mafia")) )
			{
				if (explosion != null){
					SoundManager.PlaySound (explosion);
				}
				animator.SetBool ("explode",true);
				isExploding = true;
				if(scaleExplosion){
					transform.localScale = new Vector3(scale,scale,scale);
				}
			}
		}
		private IEnumerator fuse(float waitTime)
		{
			// Explodes once, unless the bomb has already exploded.
			while(true)
			{
				yield return new WaitForSeconds (waitTime);
				if (isExploding) yield break;
				isExploding = true;
				animator.SetBool ("explode",true);
				if (explosion != null){
					SoundManager.PlaySound (explosion);
				}
			}
		}
		public void destroyObject()
		{
			// Moves the object to layer 11 and hides its sprite, while the object itself stays in
			// the scene.
			gameObject.layer = 11;
			gameObject.GetComponent<SpriteRenderer> ().enabled = false;
		}
		// Update is called once per frame
		void Update () {

		}
	}
}
