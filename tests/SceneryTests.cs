/*
 * Puts moving scenery, traps and platforms into a level scene and runs time forward, checking
 * positions and angles at given moments. Host.RunUntil bounds how long each motion may take, and
 * the chained calls measure each limit from where the previous one stopped.
 */
using System.Collections.Generic;
using MoreMountains.InfiniteRunnerEngine;
using MoreMountains.Tools;
using UnityEngine;
using Xunit;

public class SceneryTests : SceneTest
{
	static Transform Mover<T> (string name) where T : Component => Add<T> (name).transform;

	[Fact]
	public void SceneryMovesAndTrapsSpringWhenThePlayerEnters ()
	{
		LevelScene (1);
		var rock = Add<TrapObject> ("Rock");
		rock.transform.position = new Vector3 (3f, 10f);
		(rock.direction, rock.directionAmount, rock.duration) = (direction.y, -5f, 1f);
		var traps = Add<Traps> ("Traps");
		// The null entry sits in the list beside the rock.
		traps.trapObjects = new List<TrapObject> { null, rock };
		Transform swing = Mover<SimpleTween> ("Swing"), shake = Mover<Vibrate> ("Shake");
		var once = Add<SimpleTweenMove> ("Once");
		(once.amount, once.duration) = (4f, 1f);
		var load = Add<loadSequence> ("Loader");
		(load.waitTimeAmount, load.moveToX, load.time) = (1f, 10f, 1f);
		Transform heli = Mover<HelicopterMove> ("Helicopter"), mafiaHeli = Mover<MafiaHelicopterMove> ("MafiaHelicopter");
		Transform tilted = Mover<clampAngles> ("Tilted");
		tilted.eulerAngles = new Vector3 (80f, 0f, 5f);
		Host.Run (0.3f);
		// The rock does not move before the player enters Traps.
		Assert.Equal (10f, rock.transform.position.y);
		// The x angle of 80 clamps to 45 while z keeps 5.
		Assert.Equal (new Vector3 (45f, 0f, 5f), tilted.eulerAngles);

		Trigger (traps.gameObject, 0f);
		Host.Run (1.8f);
		// Once entered, the rock moves -5 on y over a second, from 10 to 5.
		Assert.Equal (5f, rock.transform.position.y);
		Assert.Equal (4f, once.transform.position.x, 3);
		Assert.Equal (10f, load.transform.position.x, 2);
		// Shake must reach above 0.29 and come back near 0 within 0.4 s each.
		Assert.True (Host.RunUntil (() => shake.position.y > 0.29f, 0.4f));
		Assert.True (Host.RunUntil (() => shake.position.y < 0.01f, 0.4f));
		Assert.True (Host.RunUntil (() => System.Math.Abs (swing.position.x + 5f) < 1e-3f, 15f));
		Assert.True (Host.RunUntil (() => System.Math.Abs (swing.position.x) < 1e-3f, 16f));
		// Each helicopter must reach one end of its path and then the other within the given
		// times.
		Assert.True (Host.RunUntil (() => heli.position.x == -35f, 27f));
		Assert.True (Host.RunUntil (() => heli.position.x == 25f, 14f));
		Assert.True (Host.RunUntil (() => mafiaHeli.position.x == -60f, 21f));
		Assert.True (Host.RunUntil (() => mafiaHeli.position.x == 60f, 11f));
	}

	[Fact]
	public void APlatformTurnsAGroundedPlayerByItsAngle ()
	{
		LevelScene (1);
		var flying = Add<PlatformAngle> ("Flying");
		(flying.setAngle, flying.rotation) = (10f, true);
		Trigger (flying.gameObject, 0f);
		Host.Frame ();
		// With no ground under the player the platform changes nothing.
		Assert.Equal (0f, player.transform.eulerAngles.z);

		// Layer 8 ground just below the player lets the next platform turn it to 10°.
		var ground = new GameObject ("Road") { layer = 8 };
		ground.AddComponent<BoxCollider2D> ().transform.position = new Vector3 (0f, -0.9f);
		Host.Frame ();
		var platform = Add<PlatformAngle> ("Platform");
		(platform.setAngle, platform.rotation) = (10f, true);
		Trigger (platform.gameObject, 0f);
		Host.Frame ();
		Assert.Equal (10f, player.transform.eulerAngles.z, 3);
	}
}
