/*
 * On Start, moves each active Vehicles-tagged object onto the IgnorePlayer layer, then slides the
 * first playable character by amount along x over duration with spring easing. If runlevelChange
 * is set, a coroutine waits duration plus 3 seconds before asking the player's ChallengeManager to
 * change level.
 */
using UnityEngine;
using System.Collections;

namespace MoreMountains.InfiniteRunnerEngine
{
	public class moveVespaGuy : MonoBehaviour
	{
		public float amount;
		public float duration;
		IEnumerator coroutine;
		GameObject[] vehicles;
		public bool runlevelChange = true;

		// Use this for initialization
		void Start ()
		{
			GameObject go = LevelManager.Instance.CurrentPlayableCharacters [0].gameObject;
			vehicles = GameObject.FindGameObjectsWithTag ("Vehicles");
			foreach (GameObject vehicle in vehicles) {
				vehicle.gameObject.layer = LayerMask.NameToLayer ("IgnorePlayer");
			}
			iTween.MoveBy (go, iTween.Hash ( "x", amount, "time",duration,"easeType","spring", "loopType", "none"));
			if (runlevelChange) {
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
