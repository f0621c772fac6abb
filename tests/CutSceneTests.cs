/*
 * Plays the game's cut-scenes in level 1 and times how long each takes to change scene, then
 * checks the final sequence and the ladder climb. Exit resets the host and rebuilds level 1 before
 * each cut-scene. It registers an empty Map scene and returns the time of the change, which each
 * range brackets.
 */
using System;
using System.Linq;
using EazyTools.SoundManager;
using MoreMountains.InfiniteRunnerEngine;
using UnityEngine;
using Xunit;

public class CutSceneTests : SceneTest
{
	/// <summary>Builds a level around the given cut-scene and tells when it left for level 1's cutSceneName.</summary>
	float Exit (Action build)
	{
		Host.Reset ();
		LevelScene (1);
		Host.RegisterScene ("Map", () => { });
		build ();
		// Fails if the Map scene is not reached within 60 s of running.
		Assert.True (Host.RunUntil (() => Host.SceneName == "Map", 60f));
		return Time.time;
	}

	static GameObject Thing (string name, float x = 0f, float y = 0f)
	{
		var go = new GameObject (name);
		go.transform.position = new Vector3 (x, y);
		return go;
	}

	[Fact]
	public void EachCutSceneChainsItsMovesAndEndsInTheLevelChange ()
	{
		TimedSpawner seesaws = null;
		GameObject deathSeeSaw = null;
		float end = Exit (() => {
			var fire = Add<TaltevelFire> ("TaltevelFire");
			(fire.minTime, fire.maxTime) = (100f, 100f);
			var sequence = Add<LevelS004Sequence> ("Sequence");
			(sequence.ape, sequence.Taltevel) = (Thing ("Ape"), Thing ("Taltevel", 5f, 5f));
			sequence.Helicopter = Thing ("Helicopter", 20f, 10f);
			sequence.Helicopter.AddComponent<MafiaHelicopterMove> ();
			(sequence.taltevelFire, sequence.seesaw) = (fire, seesaws = Add<TimedSpawner> ("SeeSaws"));
			(sequence.taltevelSprite, sequence.taltevelImage, sequence.taltevelFalling) = (sequence.Taltevel.AddComponent<SpriteRenderer> (), new Sprite (), new Sprite ());
			seesaws.Prefab = Host.Prefab ("SeeSaw");
			deathSeeSaw = new GameObject ("DeathSeeSaw") { tag = "DeathSeeSaw" };
		});
		// The parts listed below add up to 9.5 s, which the range brackets. The cut-scene leaves
		// the see-saw spawner stopped and the death see-saw hidden.
		Assert.False (seesaws.Spawning);
		Assert.False (deathSeeSaw.activeSelf);
		// 3 s ape, 3 s helicopter, 0.5 s drop, 0.5 s back, 1 s player, 1.5 s wait.
		Assert.InRange (end, 9.4f, 9.7f);

		PlaneMovement plane = null;
		end = Exit (() => {
			// A helicopter already flies (LeanTween runs) when the plane comes in.
			Thing ("Helicopter").AddComponent<HelicopterMove> ();
			Host.Frame ();
			plane = Thing ("Plane", 30f, 20f).AddComponent<PlaneMovement> ();
			(plane.minTimeMissle, plane.maxTimeMissle) = (100f, 100f);
			// Missile timers of 100 s keep the plane from dropping bombs while the dive runs.
			Add<planeDive> ("Dive").plane = plane.gameObject;
		});
		Assert.InRange (end, 2.3f, 2.5f);
		// On its way from (30, 20) to (-60, -40), the vibrate going on beside it.
		Assert.InRange (plane.transform.position.x, -50f, -30f);
		Assert.InRange (plane.transform.position.y, -35f, -20f);

		Spawner cracks = null, noCracks = null;
		end = Exit (() => {
			var mafia = Add<moveMafia> ("MafiaMove");
			(mafia.mafia, mafia.cracks, mafia.noCracks) = (Thing ("Mafia"), cracks = Add<Spawner> ("Cracks"), noCracks = Add<Spawner> ("NoCracks"));
			// NoCracks starts off; the cut-scene stops the cracks spawner and starts this one.
			noCracks.Spawning = false;
		});
		Assert.Equal ((false, true), (cracks.Spawning, noCracks.Spawning));
		Assert.InRange (end, 4.5f, 4.7f);

		end = Exit (() => {
			var simple = Add<moveMafiaSimple> ("MafiaSimple");
			(simple.go, simple.amount, simple.duration) = (Thing ("Mafia"), 2f, 1f);
		});
		// With amount 2 and duration 1, this scene and the Vespa scene below both end between 5.5
		// and 5.7 s.
		Assert.InRange (end, 5.5f, 5.7f);

		GameObject car = null;
		end = Exit (() => {
			car = new GameObject ("Car") { tag = "Vehicles" };
			var vespa = Add<moveVespaGuy> ("VespaGuy");
			(vespa.amount, vespa.duration) = (2f, 1f);
		});
		// The object tagged Vehicles is moved to IgnorePlayer, layer 9 in the stub.
		Assert.Equal (LayerMask.NameToLayer ("IgnorePlayer"), car.layer);
		Assert.InRange (end, 5.5f, 5.7f);
	}

	[Fact]
	public void TheShipSailsTheRiderLeavesAndTheEndTextRises ()
	{
		var final = Add<FinalSequence> ("Final");
		(final.ship, final.vespaGuy, final.endText) = (Thing ("Ship"), Thing ("VespaGuy"), Thing ("EndText"));
		final.shipHorn = new AudioClip { name = "horn" };
		// At 3.2 s the horn has played once and the rider is between its start and x = 30, while
		// the end text has not moved.
		Host.Run (3.2f);
		Assert.Equal ("horn", SoundManager.Playing.Single ().clip.name);
		Assert.InRange (final.vespaGuy.transform.position.x, 1f, 29f);
		Assert.Equal (0f, final.endText.transform.position.y);
		// By 4.7 s the rider has reached x = 30 and the text y = 25.
		Host.Run (1.5f);
		Assert.Equal (30f, final.vespaGuy.transform.position.x);
		Assert.Equal (25f, final.endText.transform.position.y);
		Host.Run (11f);
		Assert.Equal (60f, final.ship.transform.position.x);
	}

	[Fact]
	public void TheClimbEndsInTheChallengeCheckUnlessTheGameIsOver ()
	{
		LevelScene (1);
		var climb = Touch<MarioMove> ("Ladder");
		// The sprite starts hidden, so the next assert shows that the climb itself turns it on
		// along with its climb flag.
		climb.gameObject.AddComponent<SpriteRenderer> ().enabled = false;
		climb.gameObject.AddComponent<Animator> ();
		Host.Frame ();
		Assert.True (climb.GetComponent<SpriteRenderer> ().enabled);
		Assert.True (climb.GetComponent<Animator> ().GetBool ("climb"));
		// The level text is cleared, so the text asserted after the climb can only come from the
		// challenge check that the climb ends in.
		GUIManager.Instance.LevelText.text = string.Empty;
		Host.Run (50.1f);
		Assert.Equal (20f, climb.transform.position.y);
		Assert.False (climb.GetComponent<SpriteRenderer> ().enabled);
		Assert.Equal ("0 of 2 challenges completed", LevelText);

		var late = Touch<MarioMove> ("LateLadder");
		late.gameObject.AddComponent<SpriteRenderer> ();
		late.gameObject.AddComponent<Animator> ();
		Host.Run (1f);
		// Game over one second into a second climb clears its climb flag, and its height then
		// stays fixed.
		GameManager.Instance.SetStatus (GameManager.GameStatus.GameOver);
		Host.Frame ();
		float y = late.transform.position.y;
		Assert.False (late.GetComponent<Animator> ().GetBool ("climb"));
		Host.Run (1f);
		Assert.Equal (y, late.transform.position.y);
	}
}
