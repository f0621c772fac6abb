// The example plays the engine's part: it builds the game's scenes in code, registers them by
// name and runs frames, from the chapter map through level 1 and back. All that it prints is
// computed by the game's own classes; notifications are printed by the DoozyUI stand-in.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using MoreMountains.InfiniteRunnerEngine;
using SimpleSQL;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

string dbFile = args.Length > 0 ? args[0] : Path.Combine (AppContext.BaseDirectory, "game.db");
File.Delete (dbFile);

SimpleSQLManager Database ()
{
	var db = new GameObject ("SQLManager").AddComponent<SimpleSQLManager> ();
	db.databaseFile = dbFile;
	return db;
}

T Add<T> (string name) where T : Component => new GameObject (name).AddComponent<T> ();

Host.RegisterScene ("Map", () => {
	SimpleSQLManager db = Database ();
	Add<GameUpgrade> ("GameUpgrade").dbManager = db;
	var settings = Add<Settings> ("Settings");
	settings.dbManager = db;
	(settings.onMusic, settings.offMusic, settings.onEffects, settings.offEffects) = (Add<Image> ("MusicOn"), Add<Image> ("MusicOff"), Add<Image> ("EffectsOn"), Add<Image> ("EffectsOff"));
	foreach (Levels level in db.Query<Levels> ("SELECT * FROM Levels")) {
		var button = new GameObject ("Level" + level.id, typeof (RectTransform), typeof (Button), typeof (Image), typeof (LevelButton));
		var icon = new GameObject ("Icon", typeof (RectTransform));
		icon.transform.parent = button.transform;
		var lockScript = button.AddComponent<Lock> ();
		(lockScript.levelID, lockScript.dbManager, lockScript.imageChild, lockScript.lockMessage) = (level.id, db, icon.AddComponent<Image> (), new GameObject ("LockMessage"));
	}
});

Host.RegisterScene ("Level1", () => {
	SimpleSQLManager db = Database ();
	Add<Text> ("TextHolder");
	Add<LevelManager> ("LevelManager").LevelID = 1;
	Add<LevelSettings> ("LevelSettings").dbManager = db;
	Add<GameManager> ("GameManager");
	Add<GUIManager> ("GUIManager").LevelText = Add<Text> ("LevelText");
	var player = new GameObject ("Player") { tag = "Player" };
	player.AddComponent<SpriteRenderer> ();
	player.AddComponent<SpriteManager> ().sprites = new List<Sprite> { new Sprite { name = "vespa" } };
	player.AddComponent<Rigidbody2D> ().isKinematic = true;
	player.AddComponent<RigidbodyInterface> ();
	player.AddComponent<Jumper> ();
	player.AddComponent<PlayableCharacter> ();
	player.AddComponent<ChallengeManager> ();
	player.AddComponent<BoxCollider2D> ();
	// What a level designer places: the objects that level 1's visible challenges count, coming toward the player.
	float x = 10f;
	string sql = "SELECT Challenges.amountToCollect, ChallengeTypes.collidingObject AS collidingObject FROM Challenges JOIN ChallengeTypes ON challengeTypeID = ChallengeTypes.id WHERE level_id = ? AND visibleChallange = ?";
	foreach (Challenges challenge in db.Query<Challenges> (sql, 1, 1))
		for (int i = 0; i < challenge.amountToCollect; i++, x += 8f) {
			var pickup = new GameObject (challenge.collidingObject);
			pickup.transform.position = new Vector3 (x, 0f);
			pickup.AddComponent<BoxCollider2D> ().isTrigger = true;
			pickup.AddComponent<MovingObject> ();
		}
});

void PrintMap ()
{
	Host.Frame ();
	Console.WriteLine ("Chapter map:");
	foreach (Lock level in GameObject.FindGameObjectsWithTag ("Untagged").Select (g => g.GetComponent<Lock> ()).Where (l => l))
		Console.WriteLine ("  " + level.name + ": " + (level.GetComponent<Button> ().enabled ? "open" : "locked"));
}

SceneManager.LoadScene ("Map");
PrintMap ();
Console.WriteLine ("Pressing Level1");
GameObject.Find ("Level1").GetComponent<LevelButton> ().mapButton ("Level1");
string shown = string.Empty;
Host.RunUntil (() => {
	if (Host.SceneName != "Level1") return true;
	string text = GUIManager.Instance.LevelText.text, challenges = GameObject.Find ("TextHolder").GetComponent<Text> ().text.Trim ().Replace (" \n", ", ");
	if (text + challenges != shown && text.Length > 0) Console.WriteLine ("[" + Time.time.ToString ("F2") + " s] " + text + (challenges.Length > 0 ? " | " + challenges : ""));
	shown = text + challenges;
	return false;
}, 60f);
Console.WriteLine ("Loaded " + Host.SceneName);
PrintMap ();
