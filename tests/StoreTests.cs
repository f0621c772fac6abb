/*
 * Checks settings toggles against stored rows and playing audio, interstitial ads on the menu, and
 * purchase and restore unlocking. Stored and Ads query anew on each read, and Single throws unless
 * the table has exactly one row. Upgraded prepares the database for the ad and purchase tests.
 */
using System;
using System.Linq;
using EasyMobile;
using EazyTools.SoundManager;
using MoreMountains.InfiniteRunnerEngine;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class StoreTests : SceneTest
{
	/// <summary>
	/// The most recently started audio.
	/// </summary>
	static Audio Last => SoundManager.Playing.Last ();
	GameSettings Stored => db.Query<GameSettings> ("SELECT * FROM GameSettings").Single ();
	Ads Ads => db.Query<Ads> ("SELECT * FROM Ads").Single ();

	[Fact]
	public void SettingsStartAndFlipTheStoredMusicAndSounds ()
	{
		Database ();
		var settings = Add<Settings> ("Settings");
		settings.dbManager = db;
		(settings.onMusic, settings.offMusic, settings.onEffects, settings.offEffects) = (Add<Image> ("OnMusic"), Add<Image> ("OffMusic"), Add<Image> ("OnEffects"), Add<Image> ("OffEffects"));
		(settings.defaultMusic, settings.defaultSound) = (new AudioClip { name = "theme" }, new AudioClip { name = "click" });
		Host.Frame ();
		// Defaults are music 0.4 and sounds 0.8. The theme loops and persists, and the on icons
		// show.
		Assert.Equal ((0.4f, 0.8f), (SoundManager.globalMusicVolume, SoundManager.globalSoundsVolume));
		Assert.Equal (("theme", 0.4f, true, true), (Last.clip.name, Last.volume, Last.loop, Last.persist));
		Assert.True (settings.onMusic.gameObject.activeSelf && !settings.offMusic.gameObject.activeSelf);
		Assert.True (settings.onEffects.gameObject.activeSelf && !settings.offEffects.gameObject.activeSelf);

		settings.gameMusic ();
		settings.gameSound ();
		Assert.Empty (SoundManager.Playing);
		// Turning both off stops all audio, zeroes both volumes and stores false.
		Assert.Equal ((0f, 0f), (SoundManager.globalMusicVolume, SoundManager.globalSoundsVolume));
		Assert.Equal ((false, false), (Stored.music, Stored.sounds));
		Assert.True (settings.offMusic.gameObject.activeSelf && !settings.onMusic.gameObject.activeSelf);
		Assert.True (settings.offEffects.gameObject.activeSelf && !settings.onEffects.gameObject.activeSelf);

		var later = Add<Settings> ("LaterSettings");
		later.dbManager = db;
		(later.onMusic, later.offMusic, later.onEffects, later.offEffects) = (settings.onMusic, settings.offMusic, settings.onEffects, settings.offEffects);
		Host.Frame ();
		// A Settings started while both are stored off plays nothing.
		Assert.Empty (SoundManager.Playing);

		settings.gameSound ();
		// Turning them back on plays the click, then the theme, each at its stored volume.
		Assert.Equal (("click", 0.8f), (Last.clip.name, Last.volume));
		settings.gameMusic ();
		Assert.Equal (("theme", 0.4f), (Last.clip.name, Last.volume));
		Assert.Equal ((true, true), (Stored.music, Stored.sounds));
		Assert.True (settings.onMusic.gameObject.activeSelf && settings.onEffects.gameObject.activeSelf);

		SoundManager.globalVolume = 0.5f;
		(Add<LevelSoundManager> ("LevelMusic").audio, Add<LevelSoundEffects> ("Horn").soundEffect, Add<Sounds> ("Siren").sound) =
			(new AudioClip { name = "level" }, new AudioClip { name = "horn" }, new AudioClip { name = "siren" });
		Host.Frame ();
		// Skip(2) passes over the click and the theme.
		Audio[] level = SoundManager.Playing.Skip (2).ToArray ();
		Assert.Equal (("level", 0.5f, false, true), (level[0].clip.name, level[0].volume, level[0].loop, level[0].music));
		// Level music takes the global volume of 0.5. The horn uses the sounds volume of 0.8, and
		// the siren plays at 0.7.
		Assert.Equal (("horn", 0.8f, false), (level[1].clip.name, level[1].volume, level[1].music));
		Assert.Equal (("siren", 0.7f, false, true), (level[2].clip.name, level[2].volume, level[2].loop, level[2].persist));

		Host.RegisterScene ("Settings", () => { });
		UnityEngine.SceneManagement.SceneManager.LoadScene ("Settings");
		// After a scene load only the persisting theme and siren are still playing.
		Assert.Equal (new[] { "theme", "siren" }, SoundManager.Playing.Select (a => a.clip.name));
	}

	void Upgraded ()
	{
		Database ();
		Add<GameUpgrade> ("GameUpgrade").dbManager = db;
		Host.Frame ();
	}

	/// <summary>
	/// Runs one menu-screen ad manager for a second, then destroys it so the next call starts anew.
	/// </summary>
	void Menu ()
	{
		var ads = Add<SSAdManager> ("AdManager");
		(ads.dbManager, ads.menuScreen) = (db, true);
		Host.Run (1f);
		UnityEngine.Object.Destroy (ads.gameObject);
	}

	[Fact]
	public void AnAdShowsOnTheMenuOnceItsIntervalHasPassedUnlessPurchased ()
	{
		Upgraded ();
		Menu ();
		Assert.Equal (0, AdManager.InterstitialAdsShown);

		// With the last ad 121 seconds ago one is shown and the time is reset to now.
		Sql ("UPDATE Ads SET deathAdTime = ?", DateTime.Now.AddSeconds (-121).ToString ());
		Menu ();
		Assert.Equal (1, AdManager.InterstitialAdsShown);
		Assert.True ((DateTime.Now - Convert.ToDateTime (Ads.deathAdTime)).TotalSeconds < 5);

		// A purchase stops ads even 500 seconds on.
		Sql ("UPDATE Ads SET deathAdTime = ?, purchased = 1", DateTime.Now.AddSeconds (-500).ToString ());
		Menu ();
		Assert.Equal (1, AdManager.InterstitialAdsShown);
	}

	[Fact]
	public void UnpaidPurchasesAndRestoresUnlockNothingAndPaidOnesUnlockEveryLevel ()
	{
		Upgraded ();
		var shop = Add<SSIAP> ("Shop");
		(shop.dbManager, shop.purchaseButton) = (db, Add<Button> ("Buy"));
		var restore = Add<SSRestore> ("Restore");
		(restore.dbManager, restore.purchaseButton, restore.test) = (db, shop.purchaseButton, false);
		Host.Frame ();
		shop.purchase ();
		restore.restorePurchase ();
		// Unpaid, purchase shows "Please Wait" then "Purchase Failed", and restore shows only
		// "Please Wait". Nothing is unlocked.
		Assert.Equal (new[] { "Please Wait", "Purchase Failed", "Please Wait" }, Notifications);
		Assert.Equal ((0, 0), (Ads.purchased, db.Query<Levels> ("SELECT * FROM Levels WHERE id = 2").Single ().completed));
		Assert.True (shop.purchaseButton.gameObject.activeSelf);

		IAPManager.MarkPaidForTest ("Unlock Game");
		restore.test = true;
		restore.restorePurchase ();
		// With test set, restore writes nothing even though paid.
		Assert.Equal (0, Ads.purchased);
		restore.test = false;
		restore.restorePurchase ();
		Assert.Contains ("Restore Complete. Thank you", Notifications);
		Sql ("UPDATE Levels SET completed = 0");
		Sql ("UPDATE Ads SET purchased = 0");
		shop.purchase ();
		Assert.Contains ("Thank you for your purchase", Notifications);
		Assert.Equal (1, Ads.purchased);
		Assert.All (db.Query<Levels> ("SELECT * FROM Levels"), l => Assert.Equal (1, l.completed));
		// A paid purchase sets purchased, completes every level and hides the button.
		Assert.False (shop.purchaseButton.gameObject.activeSelf);

		var again = Add<SSIAP> ("ShopAgain");
		(again.dbManager, again.purchaseButton) = (db, Add<Button> ("BuyAgain"));
		Host.Frame ();
		// A shop started after purchase hides its button at once.
		Assert.False (again.purchaseButton.gameObject.activeSelf);
	}
}
