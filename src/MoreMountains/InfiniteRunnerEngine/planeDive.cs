/*
 * On Start, stops the plane's own tweens and pushes the first playable character 80 units right
 * over 2 seconds. It then sends the plane diving 90 units in its travel direction and 60 down over
 * 3 seconds.
 */
using UnityEngine;

namespace MoreMountains.InfiniteRunnerEngine
{
	public class planeDive : MonoBehaviour
	{
		public GameObject plane;
		// Use this for initialization
		void Start ()
		{
			GameObject go = LevelManager.Instance.CurrentPlayableCharacters [0].gameObject;
			PlaneMovement pm = plane.GetComponent<PlaneMovement> ();
			pm.stopAllTweens ();
			LeanTween.move (go, new Vector2 (go.transform.position.x + 80, go.transform.position.y), 2.0f);
			if (pm.direction == PlaneMovement.DirectionStatus.LeftToRight) {
				LeanTween.move (plane, new Vector2 (plane.transform.position.x + 90f, plane.transform.position.y - 60.0f), 3.0f);
				// The level change is tied to the 0.8-second tilt, not the 3-second dive, so it
				// starts while the plane is still falling.
				LeanTween.rotateZ (plane, 15, 0.8f).setOnComplete (runLevelChange);
			}
			if (pm.direction == PlaneMovement.DirectionStatus.RightToLeft) {
				LeanTween.move (plane, new Vector2 (plane.transform.position.x - 90f, plane.transform.position.y - 60.0f), 3.0f);
				LeanTween.rotateZ (plane, 15, 0.8f).setOnComplete (runLevelChange);
			}
		}

		void runLevelChange (){
				ChallengeManager cm = LevelManager.Instance.CurrentPlayableCharacters [0].GetComponent<ChallengeManager> ();
				cm.runLevelChange ();
		}

		// Update is called once per frame
		void Update ()
		{

		}
	}
}
