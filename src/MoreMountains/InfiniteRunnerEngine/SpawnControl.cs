/*
 * When the player enters, sets a Spawner's Spawning flag to the value of spawning. It does this at
 * once, or from a coroutine when delay is positive.
 */
using UnityEngine;
using System.Collections;

namespace MoreMountains.InfiniteRunnerEngine{

	public class SpawnControl : MonoBehaviour {

		public Spawner spawner;
		public bool spawning;
		public float delay;
		private IEnumerator coroutine;
		// Use this for initialization
		void Start () {
			
		}
		protected virtual void OnTriggerEnter2D(Collider2D other)
		{
			if(other.CompareTag("Player"))
			{
				if(delay > 0f){
					coroutine = waitToToggle(); 
					StartCoroutine(coroutine);
				}else{
					Toggle();
				}
			}
		}
		private IEnumerator waitToToggle()
		{
			while(true)
			{
				// After each delay the coroutine sets the flag again, and repeats while this
				// component runs. Each player entry starts another such coroutine.
				yield return new WaitForSeconds (delay);
				Toggle();
			}
		}
		void Toggle()
		{
			if(spawning){
				spawner.Spawning = true;
			}else{
				spawner.Spawning = false;
			}
		}
		// Update is called once per frame
		void Update () {
			
		}
	}
}
