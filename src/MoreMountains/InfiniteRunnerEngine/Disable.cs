/*
 * When the player enters this trigger, it turns off spawning on the TimedSpawner attached to the
 * same object, which must be present.
 */
using UnityEngine;
using SimpleSQL;
using MoreMountains.InfiniteRunnerEngine;
using MoreMountains.Tools;
using UnityEngine.UI;
using DoozyUI;
namespace MoreMountains.InfiniteRunnerEngine
{
	public class Disable  : MonoBehaviour
	{
	
		void Start(){

		}
		protected virtual void OnTriggerEnter2D(Collider2D other)
		{
			if (other.CompareTag("Player"))
			{
				TimedSpawner ts = this.gameObject.GetComponent<TimedSpawner> ();
				ts.Spawning = false;

			}
		}

		// Update is called once per frame
		void Update () {
			
		}
	}

}
