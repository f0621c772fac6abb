/*
 * Checks scripts that read and write the game's database through db. These are the upgrade that
 * adds an Ads table, the instruction text built from a level's challenges, and the map's level
 * locks and buttons. Each test calls Database() first and lets the scripts act in one host frame.
 */
using System;
using System.Linq;
using MoreMountains.InfiniteRunnerEngine;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class DatabaseTests : SceneTest
{
	GameUpgrade Upgrade (int adInt, bool test = false)
	{
		var upgrade = Add<GameUpgrade> ("GameUpgrade");
		upgrade.dbManager = db;
		upgrade.adInt = adInt;
		upgrade.test = test;
		// One frame lets the script act before the caller reads the tables.
		Host.Frame ();
		return upgrade;
	}

	double Version => db.Query<GameSettings> ("SELECT * FROM GameSettings").Single ().version;

	[Fact]
	public void UpgradeMakesTheAdsTableThenOnlySetsItsInterval ()
	{
		Database ();
		Upgrade (120);
		Assert.Equal (2, Version);
		Ads ads = db.Query<Ads> ("SELECT * FROM Ads").Single ();
		Assert.Equal (120, ads.adInterval);
		Assert.Equal (0, ads.purchased);
		// deathAdTime must parse as a date within a minute of now, so the first upgrade sets it to
		// the current time.
		Assert.True ((DateTime.Now - Convert.ToDateTime (ads.deathAdTime)).TotalSeconds < 60);

		Sql ("UPDATE Ads SET purchased = 1");
		// A second upgrade changes only adInterval and keeps purchased at 1. With test set,
		// purchased goes back to 0, and the version stays at 2 throughout.
		Upgrade (300);
		ads = db.Query<Ads> ("SELECT * FROM Ads").Single ();
		Assert.Equal ((300, 1), (ads.adInterval, ads.purchased));

		Upgrade (60, test: true);
		ads = db.Query<Ads> ("SELECT * FROM Ads").Single ();
		Assert.Equal ((60, 0), (ads.adInterval, ads.purchased));
		Assert.Equal (2, Version);
	}

	[Fact]
	public void InstructionsListTheLevelsVisibleChallengesButTheDoubleJump ()
	{
		Database ();
		Sql ("INSERT INTO ChallengeTypes (id, name, uiText, visibleChallange) VALUES (11, 'Jumps', 'Jumps: ', 1)");
		// This visible row for level 1 is the double jump that the list must leave out. The two
		// lines asserted below come from the level's other challenges.
		Sql ("INSERT INTO Challenges (level_id, challengeTypeID, amountToCollect, description) VALUES (1, 11, 4, 'Double jump {{x}} times')");
		var instructions = Add<Instructions> ("Instructions");
		instructions.dbManager = db;
		instructions.levelID = 1;
		instructions.instructions = Add<Text> ("InstructionText");
		var ignored = Add<Instructions> ("Ignored");
		ignored.dbManager = db;
		ignored.levelID = 1;
		ignored.ignore = true;
		ignored.instructions = Add<Text> ("IgnoredText");
		// With ignore set, this instance leaves its text as it was.
		ignored.instructions.text = "as designed";
		Host.Frame ();
		Assert.Equal ("Collect 3 coins\nPick up 2 passengers\n", instructions.instructions.text);
		Assert.Equal ("as designed", ignored.instructions.text);
	}

	[Fact]
	public void TheMapLocksUnfinishedLevelsAndItsButtonsLoadTheirScene ()
	{
		Database ();
		Lock[] locks = new[] { 1, 2 }.Select (id => {
			var button = new GameObject ("Level" + id, typeof (RectTransform), typeof (Button), typeof (Image));
			var icon = new GameObject ("Icon", typeof (RectTransform));
			icon.transform.parent = button.transform;
			// The icon starts 30 above its button, so its move to zero can be seen when the level
			// is locked.
			icon.transform.localPosition = new Vector3 (0f, 30f);
			var message = new GameObject ("LockMessage");
			message.SetActive (false);
			var lockScript = button.AddComponent<Lock> ();
			lockScript.levelID = id;
			lockScript.dbManager = db;
			lockScript.lockSprite = new Sprite ();
			lockScript.lockSpriteIcon = new Sprite ();
			lockScript.unLockSprite = new Sprite ();
			lockScript.unlockSpriteIcon = new Sprite ();
			lockScript.imageChild = icon.AddComponent<Image> ();
			lockScript.lockMessage = message;
			button.AddComponent<LevelButton> ();
			return lockScript;
		}).ToArray ();
		Host.Frame ();

		Lock open = locks[0], closed = locks[1];
		Assert.True (open.GetComponent<Button> ().enabled);
		Assert.Same (open.unLockSprite, open.GetComponent<Image> ().sprite);
		Assert.Same (open.unlockSpriteIcon, open.imageChild.sprite);
		Assert.False (open.lockMessage.activeSelf);
		Assert.False (closed.GetComponent<Button> ().enabled);
		Assert.Same (closed.lockSprite, closed.GetComponent<Image> ().sprite);
		Assert.Same (closed.lockSpriteIcon, closed.imageChild.sprite);
		Assert.True (closed.lockMessage.activeSelf);
		Assert.Equal (Vector3.zero, closed.imageChild.transform.localPosition);

		Host.RegisterScene ("Level1", () => new GameObject ("Level1Player"));
		// Loading Level1 builds the registered scene and destroys the map's objects, so the lock
		// now compares as false.
		open.GetComponent<LevelButton> ().mapButton ("Level1");
		Assert.Equal ("Level1", Host.SceneName);
		Assert.NotNull (GameObject.Find ("Level1Player"));
		Assert.False (open);
	}
}
