using UnityEngine;
using MoreMountains.Tools;

namespace MoreMountains.InfiniteRunnerEngine{
	/// <summary>
	/// Adds a fixed amount to the level speed each time the player enters.
	/// </summary>
	public class SimpleSpeedUp : MonoBehaviour {
		public float speed;
		// Use this for initialization
		void Start () {
			
		}
		protected virtual void OnTriggerEnter2D(Collider2D other)
		{
			if(other.CompareTag("Player"))
			{
				LevelManager.Instance.AddSpeed(speed);
			}
		}
		// Update is called once per frame
		void Update () {
			
		}
	}
}
