/*
 * Counts hits on this enemy from exploding Bomb-tagged objects into the first character's
 * hitPoints challenge. Each hit grows a fire effect and shrinks a progress bar. When hits reach
 * amountToCollect, the enemy is tweened 500 units left over 80 seconds and the bomb spawner stops.
 */
using UnityEngine;
using MoreMountains.Tools;
namespace MoreMountains.InfiniteRunnerEngine{
	public class enemyDamage : MonoBehaviour {
		public GameObject progessbar;
		public Sprite icon;
		bool isColliding;
		ChallengeManager cm;
		float initialScale = 0f;
		public Spawner bombSpawner;
		public GameObject fire;
		public float fireScale;
		string lastHitName = "someobject";
		float progressBarIncrement;
		// Use this for initialization
		void Start () {
			initialScale = progessbar.transform.localScale.x;
		}
		protected virtual void OnTriggerEnter2D(Collider2D other)
		{
			if(other.CompareTag("Bomb"))
			{
				// isColliding is cleared in each Update, so only one bomb contact per frame is
				// handled.
				if (isColliding) { return;}
				isColliding = true;
				explode e = other.GetComponent<explode> ();
				if (e.isExploding) { 
					cm = LevelManager.Instance.CurrentPlayableCharacters [0].GetComponent<ChallengeManager> ();
					// Example: a bar 2 wide with four hits needed gives 0.5 per hit. After the
					// first hit the bar is 1.5 wide at x -0.5, and after the fourth it is 0 wide
					// at x -2.
					progressBarIncrement = (initialScale) / (cm.hitPoints.amountToCollect);
					// lastHitName keeps the same bomb from counting twice in a row, and the score
					// cap stops counting once the goal is met.
					if (GameManager.Instance.Status == GameManager.GameStatus.GameInProgress 
						&& lastHitName != other.name 
						&& cm.hitPoints.score < cm.hitPoints.amountToCollect) { 
						cm.hitPoints.score++;  
						cm.hitPointsCollisionPointsCheck ();
						// The first hit only turns the fire on, and later hits widen it by
						// fireScale.
						if (!fire.activeSelf) {
							fire.SetActive (true);
						} else {
							fire.transform.localScale = new Vector3(fire.transform.localScale.x + fireScale,fire.transform.localScale.y,fire.transform.localScale.z);

						}
						progessbar.transform.localScale = new Vector3 (progessbar.transform.localScale.x - progressBarIncrement, progessbar.transform.localScale.y, progessbar.transform.localScale.z);
						progessbar.transform.localPosition = new Vector3 (-(cm.hitPoints.score * progressBarIncrement), progessbar.transform.localPosition.y, 0f);

						lastHitName = other.name;
						if (cm.hitPoints.score == cm.hitPoints.amountToCollect) {
							iTween.MoveAdd (this.gameObject, iTween.Hash ("x", -500, "loopType", "none", "time", 80.0f));

							bombSpawner.Spawning = false;
						}
					}
				}
			}
		}
		// Update is called once per frame
		void Update () {
			isColliding = false;
		}
	}
}
