/*
 * Moves go by amount along x over duration with spring easing. If runLevelChange is set, a
 * coroutine waits duration plus 3 seconds, e.g. 5 s for a duration of 2, before asking the
 * player's ChallengeManager to change level.
 */
using UnityEngine;
using System.Collections;

namespace MoreMountains.InfiniteRunnerEngine
{
	public class moveMafiaSimple : MonoBehaviour
	{
		public float amount;
		public float duration;
		IEnumerator coroutine;
		public GameObject go;
		public bool runLevelChange = true;

		// Use this for initialization
		void Start ()
		{
			iTween.MoveBy (go, iTween.Hash ( "x", amount, "time",duration,"easeType","spring", "loopType", "none"));
			if (runLevelChange) {
				coroutine = runlevel ();
				StartCoroutine (coroutine);
			}
		}
		IEnumerator runlevel(){
			while (true) {
				yield return new WaitForSeconds (duration + 3.0f);
				ChallengeManager cm = LevelManager.Instance.CurrentPlayableCharacters [0].GetComponent<ChallengeManager> ();
				cm.runLevelChange ();
			}
		}

		// Update is called once per frame
		void Update ()
		{

		}
	}
}
