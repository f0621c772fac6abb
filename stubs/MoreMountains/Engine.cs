// Stand-in for the MoreMountains Infinite Runner Engine (not the engine's code): the level's
// speed and status, its characters, moving objects, forces, spawners and level loading.
using System.Collections;
using System.Collections.Generic;
using MoreMountains.Tools;
using UnityEngine;

namespace MoreMountains.InfiniteRunnerEngine
{
	public class LevelManager : Singleton<LevelManager>
	{
		public int LevelID;
		public List<PlayableCharacter> CurrentPlayableCharacters = new List<PlayableCharacter> ();
		public float InitialSpeed = 10f;
		public float MaximumSpeed = 50f;
		bool speedSet;
		float speed;

		/// <summary>The level's speed: InitialSpeed until something changes it, whatever order the Starts run in.</summary>
		public float Speed {
			get => speedSet ? speed : InitialSpeed;
			set { speed = value; speedSet = true; }
		}

		public void AddSpeed (float speedAdded) => Speed = System.Math.Min (Speed + speedAdded, MaximumSpeed);

		/// <summary>The multiplier undoes itself when its time is up, so overlapping boosts end at the speed before them.</summary>
		public void TemporarilyMultiplySpeed (float factor, float duration)
		{
			Speed = Speed * factor;
			StartCoroutine (RestoreSpeed (factor, duration));
		}

		IEnumerator RestoreSpeed (float factor, float duration)
		{
			yield return new WaitForSeconds (duration);
			Speed = Speed / factor;
		}

		public void GotoLevel (string levelName) => LoadingSceneManager.LoadScene (levelName);
	}

	public class GameManager : Singleton<GameManager>
	{
		public enum GameStatus { GameInProgress, GameOver, ObjectiveComplete }
		public GameStatus Status { get; protected set; }
		public void SetStatus (GameStatus newStatus) => Status = newStatus;
	}

	public class GUIManager : Singleton<GUIManager>
	{
		public UnityEngine.UI.Text LevelText;
	}

	public class PlayableCharacter : MonoBehaviour
	{
		protected virtual void Awake () => LevelManager.Instance.CurrentPlayableCharacters.Add (this);

		protected virtual void OnDestroy ()
		{
			if (LevelManager.HasInstance) LevelManager.Instance.CurrentPlayableCharacters.Remove (this);
		}
	}

	/// <summary>The character's jumps and place: grounded on layer 8, tilted, and pulled back to its start.</summary>
	public class Jumper : MonoBehaviour
	{
		public bool _grounded;
		public bool tempSpeedUp;
		public float ResetPositionSpeed = 0.5f;
		int groundContacts;
		Vector3 initialPosition;
		bool resetAsked, resetting;

		protected virtual void Start () => initialPosition = transform.position;

		public void rotate (float angle) => transform.eulerAngles = new Vector3 (0f, 0f, angle);

		/// <summary>From the next frame, brings the character's x back to where it started, a ResetPositionSpeed share of the way each frame.</summary>
		public void ResetPosition () => resetAsked = true;

		protected virtual void Update ()
		{
			if (resetting) {
				Rigidbody2D rb = GetComponent<Rigidbody2D> ();
				if (rb) rb.velocity = new Vector2 (0f, rb.velocity.y);
				Vector3 p = transform.position;
				p.x += (initialPosition.x - p.x) * ResetPositionSpeed;
				if (System.Math.Abs (initialPosition.x - p.x) < 0.01f) { p.x = initialPosition.x; resetting = false; }
				transform.position = p;
			}
			resetting |= resetAsked;
			resetAsked = false;
		}

		protected virtual void OnCollisionEnter2D (Collision2D other) => Ground (other.gameObject, 1);
		protected virtual void OnCollisionExit2D (Collision2D other) => Ground (other.gameObject, -1);
		protected virtual void OnTriggerEnter2D (Collider2D other) => Ground (other.gameObject, 1);
		protected virtual void OnTriggerExit2D (Collider2D other) => Ground (other.gameObject, -1);

		void Ground (GameObject other, int contact)
		{
			if (other.layer != 8) return;
			groundContacts += contact;
			_grounded = groundContacts > 0;
		}
	}

	/// <summary>Moves its object left at Speed times the level's speed, in units a second.</summary>
	public class MovingObject : MonoBehaviour
	{
		public float Speed = 1f;

		protected virtual void Update ()
		{
			transform.position = transform.position + new Vector3 (-Speed * LevelManager.Instance.Speed * Time.deltaTime, 0f, 0f);
		}
	}

	/// <summary>Hands forces and velocity on to the object's Rigidbody2D.</summary>
	public class RigidbodyInterface : MonoBehaviour
	{
		Rigidbody2D body => GetComponent<Rigidbody2D> ();
		public Vector3 Velocity { get => body.velocity; set => body.velocity = value; }
		public void AddForce (Vector3 force) => body.AddForce (force);
	}

	public class Spawner : MonoBehaviour
	{
		public bool Spawning = true;
	}

	/// <summary>Copies its prefab at its own position every interval while Spawning.</summary>
	public class TimedSpawner : Spawner
	{
		public GameObject Prefab;
		public float Interval = 1f;
		float lastSpawn;

		protected virtual void Start () => lastSpawn = Time.time;

		protected virtual void Update ()
		{
			if (!Spawning || Time.time - lastSpawn < Interval - 0.0001f) return;
			lastSpawn = Time.time;
			GameObject spawned = Instantiate (Prefab);
			spawned.transform.position = transform.position;
		}
	}

	public static class LoadingSceneManager
	{
		public static void LoadScene (string sceneToLoad) => UnityEngine.SceneManagement.SceneManager.LoadScene (sceneToLoad);
	}
}
