/*
 * Builds a scene without LevelScene: props wait at different x positions and the player runs right
 * at 10 units a second with no gravity. At that speed the player meets x 2 to 5 within the first
 * half second and x 12 after about 1.2 seconds, which the timing of the assertions follows. It
 * checks hinge and fall releases, spawner switching with and without delay, random icons,
 * renaming, animations and tag-based clean-up.
 */
using System.Collections.Generic;
using System.Linq;
using MoreMountains.InfiniteRunnerEngine;
using UnityEngine;
using Xunit;

public class PropsTests : SceneTest
{
	[Fact]
	public void PropsFallAndSpawnersSwitchAsThePlayerRunsPast ()
	{
		player = new GameObject ("Player") { tag = "Player" };
		player.AddComponent<Rigidbody2D> ().gravityScale = 0f;
		player.GetComponent<Rigidbody2D> ().velocity = new Vector2 (10f, 0f);
		player.AddComponent<BoxCollider2D> ();

		var sign = new GameObject ("Sign");
		sign.transform.position = new Vector3 (0f, 50f);
		sign.AddComponent<Rigidbody2D> ().isKinematic = true;
		sign.AddComponent<HingeJoint2D> ().enabled = false;
		var hinges = Add<Triggers> ("HingeTrigger");
		hinges.hinge = new List<GameObject> { sign };
		// The hinge trigger at x 2 and the fall trigger at x 3 free the sign and the crate, so
		// both are below their start heights by 0.5 s.
		Trigger (hinges.gameObject, 2f);
		var crate = new GameObject ("Crate").AddComponent<Rigidbody2D> ();
		crate.transform.position = new Vector3 (0f, 60f);
		crate.isKinematic = true;
		var fall = Add<SimpleRBFall> ("FallTrigger");
		fall.rb = crate;
		Trigger (fall.gameObject, 3f);

		GameObject car = Host.Prefab ("Car");
		var spawner = Add<TimedSpawner> ("Spawner");
		spawner.Prefab = car;
		spawner.Interval = 0.2f;
		spawner.Spawning = false;
		spawner.gameObject.AddComponent<Disable> ();
		// The Disable component on the spawner, met at x 12, turns it off again after SpawnOn at x
		// 4 turned it on.
		Trigger (spawner.gameObject, 12f);
		var on = Add<SpawnControl> ("SpawnOn");
		on.spawner = spawner;
		on.spawning = true;
		Trigger (on.gameObject, 4f);
		var later = Add<TimedSpawner> ("LaterSpawner");
		later.transform.position = new Vector3 (-20f, 0f);
		later.Prefab = car;
		later.Spawning = false;
		var delayed = Add<SpawnControl> ("SpawnLater");
		delayed.spawner = later;
		delayed.spawning = true;
		delayed.delay = 1f;
		// Both controls sit at x 4, but the one-second delay keeps LaterSpawner off at 0.5 s and
		// on by 1.5 s.
		Trigger (delayed.gameObject, 4f);

		var icons = new List<Sprite> { new Sprite { name = "a" }, new Sprite { name = "b" } };
		var icon = Add<SpriteRenderer> ("Icon");
		icon.gameObject.AddComponent<randomIcon> ().icon = icons;
		Add<nameChanger> ("Cone");
		var wave = Add<Animator> ("Waver").gameObject.AddComponent<PlayAnimation> ();
		wave.animator = wave.GetComponent<Animator> ();
		wave.animationParameter = "wave";
		var cheer = Add<Animator> ("Cheerer").gameObject.AddComponent<PlayAnimation> ();
		cheer.animator = cheer.GetComponent<Animator> ();
		cheer.animationParameter = "cheer";
		cheer.colliderTrigger = true;
		// Without colliderTrigger the wave plays on the first frame. The cheer waits until the
		// player reaches x 5.
		Trigger (cheer.gameObject, 5f);

		var cleaner = Add<SimpleCleanUp> ("CleanUp");
		cleaner.cleanUpTags = new[] { "Road" };
		Trigger (cleaner.gameObject, 0f, -50f);
		var road = new GameObject ("RoadPiece") { tag = "Road" };
		var roadTile = new GameObject ("Tile");
		roadTile.transform.parent = road.transform;
		// The tile and the clean-up box overlap at y -50, far from the player. The tile has no
		// tag, so the Road-tagged parent is what must be destroyed.
		Trigger (roadTile, 0.5f, -50f);

		Host.Frame ();
		Assert.Contains (icon.sprite, icons);
		Assert.Single (Named ("Untagged"), g => g.name.StartsWith ("Cone_"));
		Assert.True (wave.animator.GetBool ("wave"));
		Assert.False (cheer.animator.GetBool ("cheer"));
		Assert.False (road);

		Host.Run (0.5f);
		Assert.False (sign.GetComponent<Rigidbody2D> ().isKinematic);
		Assert.True (sign.GetComponent<HingeJoint2D> ().enabled);
		Assert.True (sign.transform.position.y < 50f && crate.transform.position.y < 60f);
		Assert.True (cheer.animator.GetBool ("cheer"));
		Assert.True (spawner.Spawning);
		Assert.False (later.Spawning);

		Host.Run (1f);
		Assert.True (later.Spawning);
		Assert.False (spawner.Spawning);
		int cars = Cars (12f);
		// An interval of 0.2 s gives at least 3 cars while the first spawner was on, and the count
		// holds once it is off.
		Assert.True (cars >= 3);
		Host.Run (1f);
		Assert.Equal (cars, Cars (12f));
		Assert.True (Cars (-20f) >= 1);
	}

	static IEnumerable<GameObject> Named (string tag) => GameObject.FindGameObjectsWithTag (tag);
	/// <summary>
	/// Cars are counted by exact x, which tells the two spawners' clones apart.
	/// </summary>
	static int Cars (float x) => Named ("Untagged").Count (g => g.name == "Car(Clone)" && g.transform.position.x == x);
}
