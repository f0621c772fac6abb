// Stand-in for the Unity player loop (not the engine): what the engine does around the scripts.
// The example and the tests play the engine's part through this class: they build scenes in
// code, register them by name, keep prefabs out of the scene and run frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public static class Host
	{
		public const float FrameTime = 0.02f;
		internal static readonly List<GameObject> scene = new List<GameObject> ();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine> ();
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action> ();
		static readonly List<Object> doomed = new List<Object> ();
		static string sceneToLoad;
		static bool inFrame;
		public static string SceneName { get; private set; }
		/// <summary>Raised by Reset, so that the stand-ins of other packages clear their own state.</summary>
		public static event Action Resetting;
		/// <summary>Raised when a scene loads, after the last scene's objects are gone.</summary>
		public static event Action SceneLoading;

		/// <summary>Clears every object, scene, coroutine and clock, for the next test.</summary>
		public static void Reset ()
		{
			foreach (GameObject g in scene.Where (g => !g.transform.parent).ToList ()) DestroyNow (g);
			scene.Clear ();
			coroutines.Clear ();
			scenes.Clear ();
			doomed.Clear ();
			Physics2D.contacts.Clear ();
			sceneToLoad = SceneName = null;
			inFrame = false;
			Time.time = 0f;
			Resetting?.Invoke ();
		}

		public static void RegisterScene (string name, Action build) => scenes[name] = build;

		/// <summary>A prefab: an object that stays out of the scene until it is copied.</summary>
		public static GameObject Prefab (string name) => new GameObject (name) { prefab = true };

		internal static void LoadScene (string name)
		{
			if (!scenes.ContainsKey (name)) throw new ArgumentException ("Scene '" + name + "' is not registered");
			sceneToLoad = name;
			if (!inFrame) EndFrame ();
		}

		public static void Frame ()
		{
			inFrame = true;
			Time.deltaTime = FrameTime;
			Time.time += FrameTime;
			foreach (MonoBehaviour m in Live ().Where (m => !m.started).ToList ())
				if (Alive (m)) { m.started = true; m.Send ("Start"); }
			Physics2D.Step (FrameTime);
			foreach (MonoBehaviour m in Live ().Where (m => m.started).ToList ())
				if (Alive (m)) m.Send ("Update");
			foreach (Coroutine c in coroutines.ToList ())
				if (coroutines.Contains (c) && Time.time >= c.resumeAt - 0.0001f) c.Step ();
			EndFrame ();
		}

		/// <summary>Runs frames for the given game time.</summary>
		public static void Run (float seconds)
		{
			for (float end = Time.time + seconds - 0.0001f; Time.time < end;) Frame ();
		}

		/// <summary>Runs frames until the condition holds, at most for the given game time; tells whether it held.</summary>
		public static bool RunUntil (Func<bool> done, float seconds)
		{
			for (float end = Time.time + seconds; !done (); Frame ())
				if (Time.time >= end) return false;
			return true;
		}

		static void EndFrame ()
		{
			inFrame = false;
			foreach (Object o in doomed.ToList ()) DestroyNow (o);
			doomed.Clear ();
			if (sceneToLoad == null) return;
			string name = sceneToLoad;
			sceneToLoad = null;
			foreach (GameObject g in scene.Where (g => !g.transform.parent && !g.persistent).ToList ()) DestroyNow (g);
			SceneName = name;
			SceneLoading?.Invoke ();
			scenes[name] ();
		}

		static IEnumerable<MonoBehaviour> Live () => scene.Where (g => g.activeInHierarchy).SelectMany (g => g.Components.OfType<MonoBehaviour> ()).Where (m => m.enabled);
		static bool Alive (MonoBehaviour m) => m && m.enabled && m.gameObject.activeInHierarchy;

		internal static void Destroy (Object obj)
		{
			if (inFrame) doomed.Add (obj);
			else DestroyNow (obj);
		}

		static void DestroyNow (Object obj)
		{
			if (!obj) return;
			if (obj is Component c) {
				if (c is Behaviour b && b.enabled && c.gameObject.activeInHierarchy) c.Send ("OnDisable");
				c.Send ("OnDestroy");
				c.destroyed = true;
				c.gameObject.Detach (c);
				return;
			}
			var go = (GameObject)obj;
			foreach (Transform child in go.transform.children.ToList ()) DestroyNow (child.gameObject);
			bool live = go.activeInHierarchy;
			foreach (Component comp in go.Components.ToList ()) {
				if (live && comp is Behaviour b && b.enabled) comp.Send ("OnDisable");
				if (comp.awake) comp.Send ("OnDestroy");
				comp.destroyed = true;
			}
			StopCoroutines (go);
			go.transform.parent = null;
			go.destroyed = true;
			scene.Remove (go);
		}

		internal static void StopCoroutines (GameObject go) => coroutines.RemoveAll (c => c.owner.gameObject == go);

		internal static void StartCoroutine (MonoBehaviour owner, IEnumerator routine)
		{
			var c = new Coroutine { owner = owner, routine = routine };
			coroutines.Add (c);
			c.Step ();
		}

		internal static void LogException (Exception e) => Console.Error.WriteLine (e);

		internal class Coroutine
		{
			public MonoBehaviour owner;
			public IEnumerator routine;
			public float resumeAt;

			/// <summary>Runs to the next yield: null waits a frame, WaitForSeconds that much game time.</summary>
			public void Step ()
			{
				bool more;
				try {
					more = routine.MoveNext ();
				} catch (Exception e) {
					LogException (e);
					more = false;
				}
				if (!more) { coroutines.Remove (this); return; }
				resumeAt = routine.Current is WaitForSeconds w ? Time.time + w.seconds : Time.time + FrameTime;
			}
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		/// <summary>Destroys the current scene's objects and builds the named one, at the end of the frame.</summary>
		public static void LoadScene (string sceneName) => Host.LoadScene (sceneName);
	}
}
