/*
 * On Start, turns on the noCracks spawner and turns off the cracks spawner, where each is
 * assigned, and moves mafia by xDistance over time with spring easing. When the move completes,
 * iTween calls runlevel on this object by name, which starts the player's delayed level change if
 * runlevelChange is set.
 */
using UnityEngine;

namespace MoreMountains.InfiniteRunnerEngine
{
	public class moveMafia : MonoBehaviour
	{
		public GameObject mafia;
		public Spawner cracks;
		public Spawner noCracks;
		public float xDistance = 30f;
		public float time = 3f;
		public bool runlevelChange = true;

		// Use this for initialization
		void Start ()
		{
			if (noCracks) {
				noCracks.Spawning = true;
			}
			if (cracks) {
				cracks.Spawning = false;
			}
			iTween.MoveBy (mafia, iTween.Hash ("name", "MafiaMove", "x", xDistance, "easeType","spring", "loopType", "none","time",time,"oncompletetarget",gameObject,"oncomplete", "runlevel" ));
		}

		public void runlevel(){
			if (runlevelChange) {
				ChallengeManager cm = MoreMountains.Tools.Singleton<LevelManager>.Instance.CurrentPlayableCharacters [0].GetComponent<ChallengeManager> ();
				cm.runLevelChange ();
			}
		}
		// Update is called once per frame
		void Update ()
		{

		}
	}
}
