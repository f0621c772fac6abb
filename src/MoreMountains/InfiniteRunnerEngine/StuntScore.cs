/*
 * Adds score to the first character's tricks total each time the player leaves this trigger, with
 * an optional notification. The tricks challenge is counted complete on the pass that crosses
 * amountToCollect.
 */
using UnityEngine;
using MoreMountains.Tools;
namespace MoreMountains.InfiniteRunnerEngine{
	public class StuntScore : MonoBehaviour {
		public int score;
		public bool showMessage;
		public string message;
		ChallengeManager cm;
		public Sprite icon;

		/// <summary>
		/// This object is not destroyed here, so every exit adds score again.
		/// </summary>
		protected virtual void OnTriggerExit2D(Collider2D other)
		{
			if (other.CompareTag ("Player")) {
				cm = LevelManager.Instance.CurrentPlayableCharacters [0].GetComponent<ChallengeManager> ();
				cm.tricks.score = cm.tricks.score + score;  
				if (showMessage && message.Length>0) { // Add message
					cm.NotificationWindow (message, 1f, icon);
				}
				// Counts once, when this score reaches or passes amountToCollect.
				if (cm.tricks.score >= cm.tricks.amountToCollect && cm.tricks.score - score < cm.tricks.amountToCollect) {
					cm.countChallengesCompleted ++;
					cm.gameStatus ();
				}
			}
		}
	}
}
