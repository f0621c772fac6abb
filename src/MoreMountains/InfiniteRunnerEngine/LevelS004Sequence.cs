/*
 * Scripted sequence that runs from Start as a chain of tweens, each step's completion callback
 * starting the next. It stops the fire and the seesaw spawner and hides the active seesaws, walks
 * the ape left, brings the helicopter over it, drops Taltevel beside it, carries ape and Taltevel
 * off to the right, moves the player forward, and finally asks the player's ChallengeManager to
 * load the next scene.
 */
using UnityEngine;
using MoreMountains.InfiniteRunnerEngine;
using MoreMountains.Tools;

namespace MoreMountains.InfiniteRunnerEngine
{
	public class LevelS004Sequence : MonoBehaviour
	{
		public GameObject ape;
		public Spawner seesaw;
		public GameObject Helicopter;
		public TaltevelFire taltevelFire;
		GameObject[] seesaws;
		public SpriteRenderer taltevelSprite;
		public Sprite taltevelImage;
		public Sprite taltevelFalling;
		public GameObject Taltevel;


		// Use this for initialization
		void Start () {
			runActionOne ();
		}

		private void runActionOne(){
			taltevelFire.stopFiring ();
			taltevelSprite.sprite = taltevelImage;
			seesaw.Spawning = false;

			// FindGameObjectsWithTag returns only active objects, so this hides the seesaws
			// currently in play.
			seesaws = GameObject.FindGameObjectsWithTag ("DeathSeeSaw");
			Debug.Log (seesaws.Length);
			foreach (GameObject seesaw in seesaws) {
				seesaw.SetActive (false);
			}

			LeanTween.move (ape, new Vector2(ape.transform.position.x - 30.0f, ape.transform.position.y), 3.0f).setOnComplete (runActionTwo);
		}

		private void runActionTwo(){
			Debug.Log ("second action");
			Helicopter.GetComponent<MafiaHelicopterMove> ().stopTweens ();
			// The target x is read from the ape after its three-second move, so the helicopter
			// stops 2 units left of where the ape ended up.
			LeanTween.move (Helicopter, new Vector2 (ape.transform.position.x - 2, Helicopter.transform.position.y), 3.0f).setOnComplete (runActionThree);
		}

		private void runActionThree(){
			LeanTween.move (Taltevel, new Vector2 (ape.transform.position.x - 2, ape.transform.position.y + 2.0f), 0.5f).setOnComplete (runActionFour);
			taltevelSprite.sprite = taltevelFalling;
		}

		private void runActionFour(){
			taltevelSprite.sprite = taltevelImage;
			LeanTween.move (ape, new Vector2(ape.transform.position.x + 30.0f, ape.transform.position.y), 0.5f);
			LeanTween.move (Taltevel, new Vector2 (Taltevel.transform.position.x + 30, ape.transform.position.y), 0.5f).setOnComplete (runActionFive);
		}

		private void runActionFive(){
			GameObject go = LevelManager.Instance.CurrentPlayableCharacters [0].gameObject;
			LeanTween.move (go, new Vector2 (go.transform.position.x + 60, go.transform.position.y), 1.0f).setOnComplete (runActionSix);
		}
		private void runActionSix(){
			ChallengeManager cm = LevelManager.Instance.CurrentPlayableCharacters [0].GetComponent<ChallengeManager> ();
			cm.runLevelChange ();
		}

		// Update is called once per frame
		void Update () {
			
		}
	}
}
