/*
 * Base for the scene tests. The constructor and Dispose both call Host.Reset, and each instance
 * gets its own temporary database file, deleted on Dispose. Parallel runs are turned off because
 * the tests share Host and the Instance singletons. LevelScene puts the player at the origin with
 * a 1×1 box, and Touch and Touch<T> place triggers at x 0 so they overlap it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DoozyUI;
using System.IO;
using MoreMountains.InfiniteRunnerEngine;
using SimpleSQL;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>Each test starts from a reset engine and builds its scene in code, as the example does.</summary>
public abstract class SceneTest : IDisposable
{
	/// <summary>
	/// The Guid keeps each test's file separate.
	/// </summary>
	readonly string dbFile = Path.Combine (Path.GetTempPath (), "runner-test-" + Guid.NewGuid () + ".db");
	protected SimpleSQLManager db;
	protected GameObject player;
	protected ChallengeManager challenges;

	protected SceneTest () => Host.Reset ();

	public void Dispose ()
	{
		Host.Reset ();
		File.Delete (dbFile);
	}

	/// <summary>The object named "SQLManager", on a fresh database made from src/game.sql.</summary>
	protected SimpleSQLManager Database ()
	{
		// Must run before Sql, which goes through db.
		db = new GameObject ("SQLManager").AddComponent<SimpleSQLManager> ();
		db.databaseFile = dbFile;
		return db;
	}

	protected static T Add<T> (string name, string tag = "Untagged") where T : Component
	{
		var go = new GameObject (name) { tag = tag };
		return go.AddComponent<T> ();
	}

	/// <summary>
	/// The position is overwritten, and each call adds another collider.
	/// </summary>
	protected static BoxCollider2D Trigger (GameObject go, float x, float y = 0f, float size = 1f)
	{
		go.transform.position = new Vector3 (x, y, 0f);
		BoxCollider2D box = go.AddComponent<BoxCollider2D> ();
		box.isTrigger = true;
		box.size = new Vector2 (size, size);
		return box;
	}

	/// <summary>The level scene: database, TextHolder, LevelManager, GameManager, GUIManager and the player with its ChallengeManager.</summary>
	protected void LevelScene (int levelID)
	{
		Database ();
		Add<Text> ("TextHolder");
		// LevelID is set before any frame runs.
		Add<LevelManager> ("LevelManager").LevelID = levelID;
		Add<GameManager> ("GameManager");
		Add<GUIManager> ("GUIManager").LevelText = Add<Text> ("LevelText");
		player = new GameObject ("Player") { tag = "Player" };
		player.AddComponent<SpriteRenderer> ();
		// The order sets frame numbers: 0 walk, 1 ride, 2 passenger.
		player.AddComponent<SpriteManager> ().sprites = new List<Sprite> { new Sprite { name = "walk" }, new Sprite { name = "ride" }, new Sprite { name = "passenger" } };
		player.AddComponent<Rigidbody2D> ().gravityScale = 0f;
		player.AddComponent<RigidbodyInterface> ();
		player.AddComponent<Jumper> ();
		player.AddComponent<PlayableCharacter> ();
		challenges = player.AddComponent<ChallengeManager> ();
		player.AddComponent<BoxCollider2D> ();
	}

	/// <summary>An object whose trigger meets the player at the next frame.</summary>
	protected static GameObject Touch (string name)
	{
		var go = new GameObject (name);
		Trigger (go, 0f);
		// Runs a frame itself, so contact has already happened when it returns.
		Host.Frame ();
		return go;
	}

	/// <summary>
	/// Runs no frame, so the caller can set fields before contact.
	/// </summary>
	protected static T Touch<T> (string name = "Pickup") where T : Component
	{
		var go = new GameObject (name);
		T script = go.AddComponent<T> ();
		Trigger (go, 0f);
		return script;
	}

	/// <summary>
	/// Titles of the notifications visible now.
	/// </summary>
	protected static IEnumerable<string> Notifications => UIManager.VisibleNotifications.Select (n => n.title);
	protected void Sql (string sql, params object[] args) => db.Execute (sql, args);

	protected static string LevelText => GUIManager.Instance.LevelText.text;
}
