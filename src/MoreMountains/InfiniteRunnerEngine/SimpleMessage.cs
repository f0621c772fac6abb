/*
 * Pickup that removes itself when the player enters. It shows its message and icon for
 * messageDuration in the notification window of the first playable character's ChallengeManager.
 */
using UnityEngine;
using MoreMountains.Tools;
namespace MoreMountains.InfiniteRunnerEngine{
	public class SimpleMessage : MonoBehaviour {

		public string message;
		ChallengeManager cm;
		public Sprite icon;
		public float messageDuration;

		// Use this for initialization
		void Start () {
			
		}
		protected virtual void OnTriggerEnter2D(Collider2D other)
		{
			if(other.CompareTag("Player"))
			{
				// Destroy takes effect at the end of the frame, so the lines after it still run.
				Destroy (this.gameObject);
				cm = LevelManager.Instance.CurrentPlayableCharacters [0].GetComponent<ChallengeManager>();
				cm.NotificationWindow(message,messageDuration,icon);
			}
		}
		// Update is called once per frame
		void Update () {
			
		}
	}
}
