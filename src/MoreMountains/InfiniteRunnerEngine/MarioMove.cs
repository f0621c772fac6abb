/*
 * Trigger that acts when the player enters: it shows this object, resets the player's sprite
 * animation to 0 and starts a slow climb to y 20 over 50 seconds. If the game is not over when the
 * climb ends, the object hides and the player's ChallengeManager rechecks completion.
 */
using UnityEngine;
using MoreMountains.InfiniteRunnerEngine;
using MoreMountains.Tools;

namespace MoreMountains.InfiniteRunnerEngine
{
	public class MarioMove : MonoBehaviour
	{
		int climbID;

		void Start(){

		}
		protected virtual void OnTriggerEnter2D(Collider2D other)
		{
			if (other.CompareTag("Player"))
			{
				SpriteRenderer sr = gameObject.GetComponent<SpriteRenderer> ();
				sr.enabled = true;
				SpriteManager sm = LevelManager.Instance.CurrentPlayableCharacters [0].GetComponent<SpriteManager> ();
				sm.setAnimation (0);
				Animator animator = gameObject.GetComponent<Animator> ();
				animator.SetBool ("climb", true);
				climbID = LeanTween.moveY (gameObject, 20.0f, 50.0f).setOnComplete (runAction).id;
			}
		}
		void runAction (){
			if (GameManager.Instance.Status != GameManager.GameStatus.GameOver) {
				SpriteRenderer sr = gameObject.GetComponent<SpriteRenderer> ();
				sr.enabled = false;
				ChallengeManager cm = LevelManager.Instance.CurrentPlayableCharacters [0].GetComponent<ChallengeManager> ();
				cm.gameStatus ();
			}
		}
		// Update is called once per frame
		void Update () {
			if (GameManager.Instance.Status == GameManager.GameStatus.GameOver) {
				// cancelAll stops every LeanTween tween, not only the climb, and this repeats
				// every frame while the status stays GameOver.
				LeanTween.cancelAll ();
				Animator animator = gameObject.GetComponent<Animator> ();
				animator.SetBool ("climb", false);
			}
		}
	}

}
