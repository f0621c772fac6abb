/*
 * Plays two boss fights on level 1, with a boss challenge of two hits added to the database. The
 * first throws bombs at the Mafia boss and checks the hits, its bar and fire, the level text and
 * the sounds. The second places good bombs, a missile, a shell and a rock near the ground and
 * Taltevel, and checks which of them explode and when. Equal minimum and maximum values pin every
 * random time and throw.
 */
using System.Linq;
using MoreMountains.InfiniteRunnerEngine;
using UnityEngine;
using Xunit;

public class BossTests : SceneTest
{
	void BossLevel ()
	{
		LevelScene (1);
		Sql ("INSERT INTO ChallengeTypes (id, name, uiText, visibleChallange) VALUES (22, 'Boss', 'Hits: ', 1)");
		Sql ("INSERT INTO Challenges (level_id, challengeTypeID, amountToCollect) VALUES (1, 22, 2)");
	}

	/// <summary>A flying body with a trigger, as the bombs and missiles are.</summary>
	static GameObject Body (GameObject go, string tag, float x = 0f, float y = 0f)
	{
		go.tag = tag;
		go.AddComponent<Animator> ();
		go.AddComponent<SpriteRenderer> ();
		// Gravity scale 0 keeps Physics2D.Step from adding fall speed, so the body moves only by
		// the velocity given to it.
		go.AddComponent<Rigidbody2D> ().gravityScale = 0f;
		go.AddComponent<RigidbodyInterface> ();
		Trigger (go, x, y);
		return go;
	}

	static bool Exploding (GameObject go) => go.GetComponent<Animator> ().GetBool ("explode");

	[Fact]
	public void ThrownBombsDamageTheBossUntilItDriftsOff ()
	{
		BossLevel ();
		var thrower = player.AddComponent<ThrowBomb> ();
		player.AddComponent<Animator> ();
		(thrower.minX, thrower.maxX, thrower.minY, thrower.maxY) = (10f, 10f, 0f, 0f);
		thrower.bombPrefab = Body (Host.Prefab ("Bomb"), "Bomb");
		var fuse = thrower.bombPrefab.AddComponent<explode> ();
		(fuse.minTime, fuse.maxTime, fuse.explosion) = (0.2f, 0.2f, new AudioClip { name = "boom" });
		var boss = Add<enemyDamage> ("Mafia", "Mafia");
		Trigger (boss.gameObject, 5f, 3.2f);
		(boss.progessbar, boss.fire, boss.fireScale) = (new GameObject ("Bar"), new GameObject ("Fire"), 0.5f);
		boss.fire.SetActive (false);
		boss.bombSpawner = Add<Spawner> ("BombSpawner");
		var button = Add<fireButton> ("FireButton");
		Host.Frame ();
		// Each pass throws once by hand: fireBomb sets 'throw', then the animation events
		// spawnBomb and resetAnimation are sent directly. The bomb of pass n is found as
		// 'Bomb(Clone)_n'.
		for (int hit = 1; hit <= 2; hit++) {
			button.fireBomb ();
			Assert.True (player.GetComponent<Animator> ().GetBool ("throw"));
			player.SendMessage ("spawnBomb");
			player.SendMessage ("resetAnimation");
			Assert.False (player.GetComponent<Animator> ().GetBool ("throw"));
			Assert.InRange (GameObject.Find ("Bomb(Clone)_" + hit).GetComponent<Rigidbody2D> ().angularVelocity, 10f, 50f);
			Assert.Equal (0f, player.GetComponent<Rigidbody2D> ().angularVelocity);
			// With two hits needed, each hit takes half the bar. After the 0.6 s run its x
			// position is -0.5 after the first hit and -1 after the second.
			Host.Run (0.6f);
			Assert.Equal (hit, challenges.hitPoints.score);
			Assert.Equal (-0.5f * hit, boss.progessbar.transform.localPosition.x);
		}
		// The boss challenge is now the one finished of level 1's three, and the boss's bomb
		// spawner has stopped.
		Assert.Equal (0f, boss.progessbar.transform.localScale.x);
		Assert.Equal (1.5f, boss.fire.transform.localScale.x);
		Assert.False (boss.bombSpawner.Spawning);
		Assert.Equal ("1 of 3 challenges completed", LevelText);
		// A further second lets the boss drift left of x = 5. By then the two bombs have played
		// 'boom' four times in all.
		Host.Run (1f);
		Assert.True (boss.transform.position.x < 5f);
		Assert.Equal (4, EazyTools.SoundManager.SoundManager.Playing.Count (a => a.clip.name == "boom"));

		GameObject bomb = GameObject.Find ("Bomb(Clone)_2");
		Assert.True (bomb.GetComponent<explode> ().isExploding);
		// destroyObject keeps the bomb but moves it to layer 11 and hides its sprite.
		bomb.SendMessage ("destroyObject");
		Assert.Equal ((11, false), (bomb.layer, bomb.GetComponent<SpriteRenderer> ().enabled));
	}

	[Fact]
	public void GoodBombsMissilesAndShellsExplodeAsTheirCodeSays ()
	{
		BossLevel ();
		var ground = new GameObject ("Ground") { layer = 8 };
		Trigger (ground, 0f, -20f, 4f);
		var taltevel = Add<TaltevelProgressBar> ("Taltevel");
		Trigger (taltevel.gameObject, 20f);
		taltevel.gameObject.AddComponent<TaltevelHit> ();
		(taltevel.progessbar, taltevel.firePrefab, taltevel.fire, taltevel.fireExpand) = (new GameObject ("Bar"), new GameObject ("Fire"), true, true);
		taltevel.firePrefab.SetActive (false);
		// goodBomb flies at 10 per second from x = 17 toward Taltevel at x = 20. Idle at x = 40
		// meets nothing, and dud starts on the layer-8 ground.
		GameObject goodBomb = Body (new GameObject ("GoodBomb"), "GoodBomb", 17f), idle = Body (new GameObject ("Idle"), "GoodBomb", 40f), dud = Body (new GameObject ("Dud"), "GoodBomb", 0f, -20f);
		foreach (GameObject g in new[] { goodBomb, idle, dud }) (g.AddComponent<GoodBombStatus> ().minTime, g.GetComponent<GoodBombStatus> ().maxTime) = (5f, 5f);
		(idle.GetComponent<GoodBombStatus> ().minTime, idle.GetComponent<GoodBombStatus> ().maxTime) = (0.5f, 0.5f);
		goodBomb.GetComponent<Rigidbody2D> ().velocity = new Vector2 (10f, 0f);
		var fire = Add<TaltevelFire> ("Launcher");
		fire.transform.position = new Vector3 (-0.5f, -2f);
		(fire.minTime, fire.maxTime, fire.misslePrefab) = (0.5f, 0.5f, Body (Host.Prefab ("Missile"), "Missile"));
		fire.misslePrefab.AddComponent<missleExplode> ();
		fire.misslePrefab.AddComponent<SimpleDestroy> ();
		GameObject shell = Body (new GameObject ("Shell"), "Untagged", 1f, -20f), rock = Body (new GameObject ("Rock"), "Untagged", -1f, -20f);
		shell.AddComponent<SimpleExplode> ();
		shell.AddComponent<MovingObject> ();
		rock.AddComponent<MovingObject> ().enabled = false;
		rock.AddComponent<RandomXY> ();
		new GameObject ("CallBackManager").AddComponent<callBackManager> ();
		// 0.4 s ends before idle's 0.5 s fuse and the launcher's 0.5 s timer run out. By then
		// there is one hit with half the bar gone, goodBomb has stopped, and the shell and dud are
		// exploding.
		Host.Run (0.4f);
		Assert.Equal (1, challenges.hitPoints.score);
		Assert.Equal ((0.5f, -0.5f, 3f), (taltevel.progessbar.transform.localScale.x, taltevel.progessbar.transform.localPosition.x, taltevel.firePrefab.transform.localScale.x));
		Assert.Equal (0f, goodBomb.GetComponent<Rigidbody2D> ().velocity.x);
		Assert.True (Exploding (goodBomb) && Exploding (dud) && !Exploding (idle));
		Assert.Equal (5f, goodBomb.GetComponent<Animator> ().speed);
		Assert.True (Exploding (shell) && !shell.GetComponent<MovingObject> ().enabled);
		Assert.True (rock.GetComponent<MovingObject> ().enabled && !rock.GetComponent<RigidbodyInterface> ().enabled);
		Assert.Equal (1f, rock.GetComponent<Rigidbody2D> ().velocity.x);

		// By 0.6 s, idle's fuse and the launcher's timer have both run out.
		Host.Run (0.2f);
		Assert.True (Exploding (idle));
		idle.SendMessage ("bombExploding");
		Assert.True (idle.GetComponent<GoodBombStatus> ().isExploding);
		GameObject missile = GameObject.Find ("Missile(Clone)");
		Assert.True (Exploding (missile));
		missile.SendMessage ("destroyObject");
		Assert.False (missile);

		// Once the game is over, a further second launches no missile.
		GameManager.Instance.SetStatus (GameManager.GameStatus.GameOver);
		Host.Run (1f);
		Assert.Null (GameObject.Find ("Missile(Clone)"));
	}
}
