/*
 * Tracks a level's challenges for the player object it sits on. Start loads the current level's
 * challenge rows and picks out the jump, trick, hit-point and coin rows; the first Update loads
 * the level row and sets the sprite frame. A collision whose object name matches a row's
 * collidingObject raises that row's score, or for an invisible row adjusts a related row, and
 * gameStatus then checks for completion. When all counted challenges are done, it marks the next
 * level completed in the database and hands off to the callback manager or to a delayed scene
 * load.
 */
using UnityEngine;
using System.Collections;
using SimpleSQL;
using System.Collections.Generic;
using System.Linq;
using MoreMountains.InfiniteRunnerEngine;
using MoreMountains.Tools;
using UnityEngine.UI;
using DoozyUI;
using EazyTools;

namespace MoreMountains.InfiniteRunnerEngine
{
	[AddComponentMenu("More Mountains/Infinite Runner Engine/Challenge Manager")]
	public class ChallengeManager : MonoBehaviour 
	{
		public SimpleSQLManager dbManager;
		public List<Challenges> challenges;
		public List<Levels> level;
		/// <summary>
		/// The type-11 row, whose score is the number of double jumps available; it is left out of
		/// the completion count and the visible challenge list.
		/// </summary>
		public Challenges jumps;
		public Challenges tricks;
		public Challenges hitPoints;
		public int currentFrame;
		public int countChallenges;
		public int countChallengesCompleted;
		/// <summary>
		/// Coins per double jump, used both to derive the jump count from coins and as the coin
		/// cost of a spent jump.
		/// </summary>
		public int doubleJumpMinCoins = 5;
		public string lastCollidedObject;
		public Text textHolder;
		Jumper jumper;
		Challenges coin;
		/// <summary>
		/// Set once all challenges are complete, so the completion block in gameStatus runs once
		/// and UpdateUI stops listing rows.
		/// </summary>
		bool done;
		PlayableCharacter player;
		public bool _doubleJump;
		/// <summary>
		/// Jump count seen at the end of the previous Update; a lower current count means a double
		/// jump was spent.
		/// </summary>
		public int doubleJumpScore;
		public bool unlimitedDoubleJumps;
		public Sprite iconComplete;
		public Sprite iconLevelComplete;
		/// <summary>
		/// Becomes true after setFrame, so the level row is queried only once.
		/// </summary>
		bool setCurrentFrame;
		public callBackManager cbm;
		public AudioClip success;
		public AudioClip scoreIncrement;

		void Start(){
			// Both objects are looked up by exact name, so the scene must contain objects named
			// SQLManager and TextHolder.
			dbManager = GameObject.Find ("SQLManager").GetComponent<SimpleSQLManager> ();
			textHolder =GameObject.Find ("TextHolder").GetComponent<Text>();
			string query = "SELECT Challenges.*, ChallengeTypes.name AS challengeName, ChallengeTypes.uiText AS uiText, ChallengeTypes.collidingObject AS collidingObject, ChallengeTypes.jumpBonus AS jumpBonus, ChallengeTypes.destroys AS destroys, ChallengeTypes.visibleChallange AS visibleChallange, Punishment.id AS punishmentID, Punishment.punishmentType AS punishmentType, Punishment.punishmentAdd AS punishmentAdd, ChallengeTypes.challengeTypeIDRelated AS challengeTypeIDRelated FROM Challenges JOIN ChallengeTypes ON challengeTypeID = ChallengeTypes.id LEFT OUTER JOIN Punishment ON Punishment.id = ChallengeTypes.punishment_id WHERE level_id = ?";
			challenges = dbManager.Query<Challenges>(query, LevelManager.Instance.LevelID);

			// Find returns the first matching row, or null when the level has no row of that type;
			// Update checks jumps and coin for null.
			jumps = challenges.Find (x => x.challengeTypeID == 11);
			tricks = challenges.Find (x => x.challengeTypeID == 16 || x.challengeTypeID == 19);
			hitPoints = challenges.Find (x => x.challengeTypeID == 22);
			player = this.gameObject.GetComponent<PlayableCharacter> ();

			if (jumps != null && jumps.punishmentAmount == 0) {
			
			}
			else if(jumps != null && jumps.punishmentAmount > 0){
				jumps.score = jumps.punishmentAmount;
				doubleJumpScore = jumps.score;
			}
			// A score of exactly 999999 makes the jump line in UpdateUI read Unlimited.
			if (jumps != null && jumps.score == 999999) {
				unlimitedDoubleJumps = true;
			}
			coin = challenges.Find (x => x.challengeTypeID == 2);
			initUI ();
			// The callback manager is optional; gameStatus falls back to runLevelChange when none
			// is found.
			GameObject callback = GameObject.Find ("CallBackManager");
			if (callback) {
				cbm = callback.GetComponent<callBackManager> ();
			}
		}

		/// <summary>
		/// level[0] supplies frame here, nextLevelID in gameStatus and cutSceneName in waitToLoad,
		/// so the query must return a row for the current level id.
		/// </summary>
		void setFrame(){
			string query = "SELECT Levels.*, Cities.cityName FROM Levels JOIN Cities ON city_id = Cities.id WHERE Levels.id = ?";
			level = dbManager.Query<Levels>(query, LevelManager.Instance.LevelID);
			SpriteManager sm = this.gameObject.GetComponent<SpriteManager> ();
			sm.setAnimation (level [0].frame);
			setCurrentFrame = true;
		}

		void initUI(){
			// Uses the same filter as the instruction list and UpdateUI: visible rows other than
			// type 11. For example, a visible coin row, a jump row and a hidden punishment row
			// give a count of 1.
			countChallenges = challenges.Count (x => x.visibleChallange == 1 && x.challengeTypeID != 11);
			GUIManager.Instance.LevelText.text = countChallengesCompleted.ToString() + " of "+countChallenges.ToString()+ " challenges completed";
		}
		protected virtual void OnTriggerEnter2D(Collider2D other)
		{
			// Matching is on the other object's name, so an instance whose name differs, such as
			// one carrying Unity's "(Clone)" suffix from Instantiate, finds no row.
			var match = other.gameObject.name;
			var result = challenges.Find(x => x.collidingObject == match);
			if (result != null) {
				UpdateChallenges (result, other.gameObject); 
			} else {
				lastCollidedObject = string.Empty;
			}
		}

		/// <summary>
		/// Same matching as the trigger handler, for solid collisions.
		/// </summary>
		protected virtual void OnCollisionEnter2D(Collision2D other)
		{
			var match = other.gameObject.name;
			var result = challenges.Find(x => x.collidingObject == match);
			if (result != null) {
				UpdateChallenges (result, other.gameObject); 
			} else {
				lastCollidedObject = string.Empty;
			}
		}
		/// <summary>
		/// Visible rows gain one point per hit; invisible rows never score and instead adjust their
		/// related row.
		/// </summary>
		void UpdateChallenges (Challenges challenge, GameObject collidingObject){

			if (challenge.visibleChallange == 0) {
			//invisible punishment that should not generate score but should decrement the right challenge
				applyPunishment(challenge);
			}else{
				
				//add one to the challenge score, this is the only UI element that adds to the score, these are the
				//objects pulled from the DB for each level.

				challenge.score++;
				EazyTools.SoundManager.SoundManager.PlaySound(scoreIncrement);
			// check if the competion amount matches the score
				if(challenge.amountToCollect == challenge.score){
					countChallengesCompleted = countChallengesCompleted + 1;
					NotificationWindow (challenge.successMessage,1.0f,iconComplete);
				}

			//this is the amount of stars you need to collect in order to get the specified amount of lives, all of these are from the DB
				if (challenge.jumpBonus == 1) {
					// Integer division turns the score into double jumps: 12 coins with
					// doubleJumpMinCoins 5 give 2 jumps, and 14 coins still give 2.
					jumps.score = challenge.score / doubleJumpMinCoins;
				}
				if (challenge.destroys == 1) {
					collidingObject.SetActive (false);
				}
				gameStatus ();
			}
		}
		//this gets called every time UpdateChallenges is run
		public void gameStatus(){
			//check if the challenges are comoleted
			if (countChallengesCompleted < countChallenges) {
				// While some challenges remain, this only refreshes the progress text, e.g. "1 of
				// 3 challenges completed".
				GUIManager.Instance.LevelText.text = countChallengesCompleted.ToString() + " of "+countChallenges.ToString()+ " challenges completed";
			} else if (countChallenges == countChallengesCompleted && !done) {
			
				//mark the objective as complete
				GameManager.Instance.SetStatus (GameManager.GameStatus.ObjectiveComplete);


				//since the challenges are complete don't show the distance.
				GameObject[] distance = GameObject.FindGameObjectsWithTag ("DistanceUI");
				foreach (GameObject g in distance) {
					g.SetActive (false);
				}
				// done is set before the database write and the hand-off, so later collisions or
				// calls skip this block.
				done = true;
				 
				// Writes completed = 1 on the next level's row, which unlocks it; the current
				// level's row is left unchanged.
				string query = "UPDATE Levels SET completed = 1 WHERE id = ?";
				dbManager.Execute(query, level[0].nextLevelID);
				// once complete of the level play success
				EazyTools.SoundManager.SoundManager.PlaySound(success);
				GUIManager.Instance.LevelText.text = "Next chapter unlocked";
				NotificationWindow ("Next chapter unlocked! Avanti!",1.0f,iconLevelComplete);
				// When a callback manager is present, loading the scene is left to it instead of
				// waitToLoad.
				if (!cbm) {
					runLevelChange ();
				} else {
					cbm.runAction ();
				}

			}


		}
		/// <summary>
		/// Public so scripted sequences can start the delayed load of the level's cut scene.
		/// </summary>
		public void runLevelChange(){
			IEnumerator coroutine = waitToLoad (1.5f);
			StartCoroutine (coroutine);
		}
		/// <summary>
		/// Waits waitTime seconds, 1.5 when started from runLevelChange, then asks LevelManager to
		/// load level[0].cutSceneName.
		/// </summary>
		IEnumerator waitToLoad (float waitTime){
			while (true) {
				// once complete load the next scene
				yield return new WaitForSeconds (waitTime);
				LevelManager.Instance.GotoLevel (level [0].cutSceneName);
			}
		}
			

		// Punishment changes the score of a corresponding score of the challenge, if the score is negative it will report 0
		void applyPunishment(Challenges challenge){
			Challenges related;
			int newScore;

			// The related row is the first one whose type id equals this row's
			// challengeTypeIDRelated.
			related = challenges.Find (x => x.challengeTypeID == challenge.challengeTypeIDRelated);

			// punishmentAdd 0 subtracts punishmentAmount, 1 adds it, and any other value yields 0.
			// With related score 7 and amount 3, subtracting gives 4 and adding gives 10; a
			// related score of 2 minus 3 gives -1, which is stored as 0.
			if (challenge.punishmentAdd == 0) {
				newScore = related.score - challenge.punishmentAmount;
			} else if (challenge.punishmentAdd == 1) {
				newScore = related.score + challenge.punishmentAmount;
			} else {
				newScore = 0;
			}
			if (newScore <= 0) {
				related.score = 0;
			} else {
				related.score = newScore;
			}
		}

		/// <summary>
		/// Shows a DoozyUI notification from a fixed template id, with the message as both title
		/// and description, hidden after timeShow seconds and destroyed on hide.
		/// </summary>
		public void NotificationWindow(string message, float timeShow, Sprite icon){
			string notificationID = "Example_1_Notification_4P_MV";
			bool destoryOnHide = true;
			string title = message;
			string description = message;
			UIManager.ShowNotification (notificationID, timeShow, destoryOnHide, title, description, icon, null); 
		}

		/// <summary>
		/// Rebuilds the challenge text from scratch every frame; outside GameInProgress it stays
		/// empty.
		/// </summary>
		void UpdateUI(){
			//Only want to update the UI if there is an active game
			textHolder.text = string.Empty;
			if (GameManager.Instance.Status == GameManager.GameStatus.GameInProgress) {
				foreach (Challenges challenge in challenges) {
					if (challenge.visibleChallange == 1 && challenge.challengeTypeID != 11) {
						// Visible rows show "uiText score / amountToCollect" and drop out once the
						// score equals the target or all challenges are done.
						if (challenge.score != challenge.amountToCollect && done == false) {
							textHolder.text = textHolder.text + challenge.uiText + challenge.score + " / " + challenge.amountToCollect + " \n";

						}
					} else if (challenge.challengeTypeID == 11) {
						if (unlimitedDoubleJumps == true) {
							textHolder.text = textHolder.text + challenge.uiText + " Unlimited  \n";
						} else {
							if (challenge.score != challenge.amountToCollect && done == false) {
								textHolder.text = textHolder.text + challenge.uiText + challenge.score + " \n";
							}
						}
					} else {
						if (challenge.score != challenge.amountToCollect && done == false) {
							textHolder.text = textHolder.text + challenge.uiText + challenge.score + " \n";

						}
					}
				}
			}
		}
		/// <summary>
		/// Counts the hit-point challenge as complete when its score equals its target, then reruns
		/// gameStatus; callers decide when to check.
		/// </summary>
		public void hitPointsCollisionPointsCheck(){
			
			if (hitPoints.score == hitPoints.amountToCollect) {
				countChallengesCompleted = countChallengesCompleted + 1;
				gameStatus();
			}
		}

		// Update is called once per frame
		void Update () {

			// setFrame runs on the first Update rather than in Start.
			if (!setCurrentFrame) {
				setFrame ();
			}
			if (jumps != null) {
				// A double jump spent since the last frame costs doubleJumpMinCoins coins, floored at 0.
				if (coin != null && jumps.score < doubleJumpScore) {
					int coinsLeft = coin.score - doubleJumpMinCoins;
					if (coinsLeft >= 0) {
						coin.score = coinsLeft;
					} else if (coinsLeft < 0) {
						coin.score = 0;
					}
				}
				// Recording the count every frame charges each drop once; a rise from collecting
				// coins costs nothing.
				doubleJumpScore = jumps.score;
			}
			UpdateUI ();
		}
	}



}
