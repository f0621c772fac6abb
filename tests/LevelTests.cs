/*
 * Drives a level scene from SceneTest.LevelScene by placing trigger objects on the player with
 * Touch, then checks challenge text, notifications, database rows, game status and scene loads.
 * Rows added with Sql come before the first Host.Frame, and the challenge counts asserted
 * afterwards include them. Pickup fields are set between Touch<T> and the next frame, since
 * Touch<T> does not run a frame itself.
 */
using System.Collections.Generic;
using System.Linq;
using DoozyUI;
using MoreMountains.InfiniteRunnerEngine;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTests : SceneTest
{
	/// <summary>
	/// Reads the Text that LevelScene creates under this name, so it only works inside a level
	/// scene.
	/// </summary>
	static string TextHolder => GameObject.Find ("TextHolder").GetComponent<Text> ().text;

	[Fact]
	public void CompletingTheChallengesUnlocksTheNextChapterAndLoadsTheCutScene ()
	{
		LevelScene (1);
		Host.RegisterScene ("Map", () => new GameObject ("MapRoot"));
		var distance = new GameObject ("Distance") { tag = "DistanceUI" };
		Sql ("INSERT INTO ChallengeTypes (id, name, uiText, visibleChallange) VALUES (11, 'Jumps', 'Jumps: ', 1)");
		Sql ("INSERT INTO Challenges (level_id, challengeTypeID, amountToCollect) VALUES (1, 11, 0)");
		Host.Frame ();
		Assert.Equal ("0 of 2 challenges completed", LevelText);

		// The first coin is expected to deactivate on contact and count, giving 1 / 3.
		Assert.False (Touch ("Coin").activeSelf);
		Assert.Equal ("Coins: 1 / 3 \nPassengers: 0 / 2 \n", TextHolder);
		Touch ("Pothole");
		Touch ("Pothole");
		// Two potholes take the count from 1 to 0 and not to -1, so it does not go below zero.
		Assert.Equal ("Coins: 0 / 3 \nPassengers: 0 / 2 \n", TextHolder);
		// Three coins from 0 reach 3 / 3, completing the first challenge and raising its
		// notification.
		for (int i = 0; i < 3; i++) Touch ("Coin");
		Assert.Contains ("All coins collected!", Notifications);
		Assert.Equal ("1 of 2 challenges completed", LevelText);
		Touch ("Passenger");
		// Only one of the two passenger touches counts, and the finished coins line is no longer
		// in the text.
		Touch ("Passenger(Clone)");
		Assert.Equal ("Passengers: 1 / 2 \n", TextHolder);
		// The third passenger reaches 2 / 2. Finishing the last challenge sets ObjectiveComplete,
		// hides the DistanceUI object and marks level 2 completed.
		Touch ("Passenger");

		Assert.Equal (GameManager.GameStatus.ObjectiveComplete, GameManager.Instance.Status);
		Assert.False (distance.activeSelf);
		Assert.Equal (1, db.Query<Levels> ("SELECT * FROM Levels WHERE id = 2").Single ().completed);
		Assert.Equal ("Next chapter unlocked", LevelText);
		Assert.Contains ("Next chapter unlocked! Avanti!", Notifications);
		// The Map load falls between 1.4 and 1.6 seconds after completion.
		Host.Run (1.4f);
		Assert.Null (Host.SceneName);
		Host.Run (0.2f);
		Assert.Equal ("Map", Host.SceneName);
	}

	[Fact]
	public void WithACallBackManagerCompletionTurnsOnItsChildrenInsteadOfLeaving ()
	{
		LevelScene (1);
		// With the type-5 challenges deleted, three coins are enough to complete level 1 here.
		Sql ("DELETE FROM Challenges WHERE challengeTypeID = 5");
		var callback = new GameObject ("CallBackManager");
		callback.AddComponent<callBackManager> ();
		var boss = new GameObject ("Boss");
		boss.transform.parent = callback.transform;
		boss.SetActive (false);
		Host.Frame ();
		for (int i = 0; i < 3; i++) Touch ("Coin");
		// With a callBackManager present, completion activates its inactive child, and no scene
		// loads even after 2 seconds.
		Assert.True (boss.activeSelf);
		Host.Run (2f);
		Assert.Null (Host.SceneName);
	}

	[Fact]
	public void SpeedComesFromTheLevelAndPickupsChangeIt ()
	{
		LevelScene (1);
		Add<LevelSettings> ("LevelSettings").dbManager = db;
		var truck = Add<MovingObject> ("Truck");
		truck.transform.position = new Vector3 (50f, 0f);
		var police = Add<MovePoliceLogic> ("Police", "Police");
		Host.Frame ();
		// The level 1 row gives speed 10 and maximum 30 once LevelSettings has the database.
		Assert.Equal ((10f, 30f), (LevelManager.Instance.Speed, LevelManager.Instance.MaximumSpeed));

		Touch<SimpleSpeedUp> ().speed = 5f;
		Host.Run (1f);
		Assert.Equal (15f, LevelManager.Instance.Speed);
		// The truck starting at x 50 ends near 35 after a second at speed 15.
		Assert.InRange (truck.transform.position.x, 34.5f, 35.9f);

		var boost = Touch<TempSpeedUp> ();
		(boost.speedUpAmount, boost.speedUpDuration) = (2f, 1f);
		Host.Frame ();
		float policeX = police.transform.position.x;
		// A TempSpeedUp multiplies rather than adds: 15 × 2 = 30. The pickup is destroyed and the
		// player shows frame 1.
		Assert.Equal (30f, LevelManager.Instance.Speed);
		Assert.Equal (1, player.GetComponent<SpriteManager> ().currentFrame);
		Assert.False (boost);
		Host.Run (0.3f);
		var overlapping = Touch<TempSpeedUp> ("Second");
		(overlapping.speedUpAmount, overlapping.speedUpDuration) = (1.5f, 1f);
		Host.Frame ();
		// An overlapping boost stacks: 30 × 1.5 = 45.
		Assert.Equal (45f, LevelManager.Instance.Speed);
		Host.Run (0.7f);
		// One second after the first boost only its factor is removed, leaving 15 × 1.5 = 22.5,
		// and 0.3 s later the second expires, back to 15.
		Assert.Equal (22.5f, LevelManager.Instance.Speed);
		Host.Run (0.3f);
		Assert.Equal (15f, LevelManager.Instance.Speed);
		Host.Run (0.8f);
		// The police hold their x for about 2.1 seconds after the first boost, then x increases.
		Assert.Equal (policeX, police.transform.position.x);
		Host.Run (0.3f);
		Assert.True (police.transform.position.x > policeX);

		var ramp = Touch<SpeedUp> ("Ramp");
		ramp.upForce = 4f;
		ramp.transform.eulerAngles = new Vector3 (0f, 0f, 20f);
		Host.Frame ();
		var body = player.GetComponent<Rigidbody2D> ();
		Assert.Equal (3f, body.velocity.x);
		// A ramp at 20° sets velocity.x to 3 and turns the player to 340°, which is -20°.
		Assert.Equal (340f, player.transform.eulerAngles.z, 3);
		ramp.transform.position = new Vector3 (0f, 100f);
		Host.Frame ();
		// After the ramp is moved to y 100, velocity.y is expected to equal its upForce of 4.
		Assert.Equal (4f, body.velocity.y);
		Host.Run (2f);
		Assert.Equal (0f, player.transform.position.x);
	}

	[Fact]
	public void FramesChangeAtStartAndOnTriggersAndMessagesShowOnce ()
	{
		LevelScene (1);
		// Frame 2 makes the player start on the third sprite, "passenger".
		Sql ("UPDATE Levels SET frame = 2");
		var zone = new GameObject ("DropZone");
		zone.SetActive (false);
		var hide = zone.AddComponent<SimpleHide> ();
		(hide.go, hide.dropOff) = (new GameObject ("Passenger"), true);
		Trigger (zone, 0f);
		Host.Run (0.1f);
		Assert.Equal ("passenger", player.GetComponent<SpriteRenderer> ().sprite.name);

		var change = Touch<ChangeFrame> ();
		(change.frame, change.message, change.dropoff, change.go) = (1, "Pick up!", true, new List<GameObject> { zone });
		(change.scaleImage, change.scale) = (true, new Vector3 (2f, 2f, 1f));
		Host.Frame ();
		// ChangeFrame switches to frame 1, scales to 2, shows its message, destroys itself and
		// activates the listed zone.
		Assert.Equal ("ride", player.GetComponent<SpriteRenderer> ().sprite.name);
		Assert.Equal (2f, player.transform.localScale.x);
		Assert.Contains ("Pick up!", Notifications);
		Assert.False (change);
		Assert.True (zone.activeSelf);
		Host.Frame ();
		// With the zone active, its SimpleHide with dropOff hides the passenger and returns the
		// sprite to "walk".
		Assert.False (hide.go.activeSelf);
		Assert.Equal ("walk", player.GetComponent<SpriteRenderer> ().sprite.name);

		var message = Touch<SimpleMessage> ();
		(message.message, message.messageDuration) = ("Left at the lights", 2f);
		Host.Frame ();
		Assert.False (message);
		Host.Run (1.5f);
		// The message is checked only after 1.5 seconds, while the pickup is gone at once.
		Assert.Contains ("Left at the lights", Notifications);
	}

	[Fact]
	public void CratesAndStuntsScoreTheTricksChallenge ()
	{
		LevelScene (1);
		Sql ("INSERT INTO ChallengeTypes (id, name, uiText, visibleChallange) VALUES (16, 'Tricks', 'Tricks: ', 1)");
		Sql ("INSERT INTO Challenges (level_id, challengeTypeID, amountToCollect) VALUES (1, 16, 10)");
		var target = Add<SimpleScore> ("Target");
		(target.score, target.showMessage, target.message) = (11, true, "Bullseye!");
		Trigger (target.gameObject, 30f);
		Host.Frame ();
		Trigger (new GameObject ("Crate") { tag = "Crate" }, 30f);
		Host.Frame ();
		Assert.False (target);
		// The target at x 30 is scored and destroyed. 11 passes the 10 needed for tricks, so the
		// count reaches 1 of 3.
		Assert.Equal (11, challenges.tricks.score);
		Assert.Contains ("Bullseye!", Notifications);
		Assert.Equal ("1 of 3 challenges completed", LevelText);

		var stunt = Touch<StuntScore> ();
		stunt.score = 7;
		Host.Frame ();
		// A stunt touching at ground level adds nothing.
		Assert.Equal (11, challenges.tricks.score);
		stunt.transform.position = new Vector3 (0f, 50f);
		Host.Frame ();
		// Raised to y 50 it adds 7, giving 18, and the completed count stays at 1 of 3.
		Assert.Equal (18, challenges.tricks.score);
		Assert.Equal ("1 of 3 challenges completed", LevelText);
	}
}
