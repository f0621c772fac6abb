/*
 * Checks two chase scenes of level 1. One covers the bazooka the player picks up and fires, and
 * the plane that crosses, turns and drops bombs. The other covers the police, whose distance text
 * and speed follow the pickups and the patrol. Timers are pinned by equal minimums and maximums
 * and read through the host's runs.
 */
using System.Linq;
using MoreMountains.InfiniteRunnerEngine;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ChaseTests : SceneTest
{
	/// <summary>
	/// Counts the clones of a prefab by their name among untagged objects.
	/// </summary>
	static int Copies (string name) => GameObject.FindGameObjectsWithTag ("Untagged").Count (g => g.name == name);

	[Fact]
	public void TheBazookaShowsAndFiresAndThePlaneDropsMissiles ()
	{
		LevelScene (1);
		var bazooka = new GameObject ("Bazooka");
		bazooka.transform.parent = player.transform;
		bazooka.SetActive (false);
		var rocket = Host.Prefab ("Rocket");
		// Gravity scale 0 keeps Physics2D.Step from changing the shots' vertical speed.
		rocket.AddComponent<Rigidbody2D> ().gravityScale = 0f;
		rocket.AddComponent<RigidbodyInterface> ();
		player.AddComponent<fireBazooka> ().missle = rocket;
		Touch<ShowBazooka> ();
		Host.Frame ();
		Assert.True (bazooka.activeSelf);
		var button = Add<fireBazookaButton> ("FireButton");
		button.fireBazookaButtonAction ();
		button.fireBazookaButtonAction ();
		// Two presses made two shots; the second is named 'missle_2'.
		var shot = GameObject.Find ("missle_2").GetComponent<Rigidbody2D> ();
		Assert.Equal ((50f, 55f), (shot.velocity.x, shot.velocity.y));
		Assert.Equal (new Vector3 (-0.5f, 2f, 0f), shot.transform.position);

		var plane = Add<PlaneMovement> ("Plane");
		plane.transform.position = new Vector3 (30f, 20f);
		(plane.minTime, plane.maxTime, plane.minTimeMissle, plane.maxTimeMissle) = (2f, 2f, 0.5f, 0.5f);
		(plane.misslePrefabRL, plane.misslePrefabLR) = (Host.Prefab ("BombRL"), Host.Prefab ("BombLR"));
		// Each BombRL copy starts with MovingObject disabled and an inactive Wick child, both
		// switched on later.
		plane.misslePrefabRL.AddComponent<MovingObject> ().enabled = false;
		plane.misslePrefabRL.AddComponent<missleMovement> ();
		var wick = new GameObject ("Wick");
		wick.transform.parent = plane.misslePrefabRL.transform;
		wick.SetActive (false);
		// In 1.1 s the fixed 0.5 s missile timer has fired twice, at 0.5 and 1.0 s.
		Host.Run (1.1f);
		Assert.Equal (2, Copies ("BombRL(Clone)"));
		Assert.Equal (PlaneMovement.DirectionStatus.RightToLeft, plane.direction);
		Assert.True (Host.RunUntil (() => plane.direction == PlaneMovement.DirectionStatus.LeftToRight, 1.5f));
		// After turning, the plane is at x = -60, flipped by 180 degrees about x and z.
		Assert.Equal ((-60f, new Vector3 (180f, 0f, 180f)), (plane.transform.position.x, plane.transform.eulerAngles));
		Host.Run (0.6f);
		Assert.InRange (plane.transform.position.x, -30f, -20f);
		Assert.Equal (1, Copies ("BombLR(Clone)"));
		GameObject first = GameObject.FindGameObjectsWithTag ("Untagged").First (g => g.name == "BombRL(Clone)");
		// Within 1.5 s the first bomb's MovingObject is enabled and its Wick copy is shown.
		Assert.True (Host.RunUntil (() => first.GetComponent<MovingObject> ().enabled, 1.5f));
		Assert.True (first.transform.Cast<Transform> ().Single ().gameObject.activeSelf);
	}

	[Fact]
	public void ThePoliceChaseAndAreLost ()
	{
		LevelScene (1);
		var police = Add<MovingObject> ("Police", "Police");
		police.Speed = 0f;
		Trigger (police.gameObject, -150f);
		var bounds = Add<PoliceBounds> ("PoliceBounds");
		Trigger (bounds.gameObject, -180f);
		var distance = Add<Distance> ("Distance");
		(distance.object02, distance.distanceText, distance.message, distance.chase) = (police.gameObject, Add<Text> ("DistanceText"), "Police", true);
		var patrol = Add<MovePoliceLogic> ("Patrol");
		(patrol.firstTime, patrol.firstDistance, patrol.secondTime, patrol.secondDistance, patrol.minTime, patrol.maxTime) = (1f, 10f, 1f, 5f, 0.5f, 0.5f);
		patrol.gos = new[] { new GameObject ("Siren") };
		Host.Frame ();
		Assert.Equal ("Police: 75m", distance.distanceText.text);
		Assert.Equal (12f / 255f, distance.distanceText.color.r);

		// The first pickup sets the police moving at speed -1 and the level at 15, and the object
		// named Pickup is hidden.
		Touch<SpeedLogic> ().gameObject.AddComponent<SpriteRenderer> ();
		Host.Frame ();
		Assert.Equal ((-1f, 15f), (police.Speed, LevelManager.Instance.Speed));
		Assert.False (GameObject.Find ("Pickup").GetComponent<SpriteRenderer> ().enabled);
		Touch<SpeedLogic> ("Second").gameObject.AddComponent<SpriteRenderer> ();
		// The second pickup brings the level speed down to 10 within 1.5 s.
		Host.Run (1.5f);
		Assert.Equal (10f, LevelManager.Instance.Speed);
		Assert.Equal (208f / 255f, distance.distanceText.color.r);
		// When the chase is lost, the patrol hides its siren, posts two notifications and raises
		// the level to 20. It ends at x = 15, the sum of firstDistance 10 and secondDistance 5.
		Assert.True (Host.RunUntil (() => !patrol.gos[0].activeSelf, 1.5f));
		Assert.Equal (new[] { "We have lost them!", "Now lets get to the safe house!" }, Notifications);
		Assert.Equal ((20f, 15f), (LevelManager.Instance.Speed, patrol.transform.position.x));
		Assert.True (Host.RunUntil (() => police.Speed == 2f, 3f));
		Assert.True (Host.RunUntil (() => police.Speed == 0f, 5f));
	}
}
