// Stand-in for the LeanTween package (not its code): tweens run frame by frame on a hidden
// object that outlives scene loads, from where their object is when they start.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class LTDescr
{
	public int id;
	internal GameObject target;
	internal float delay, time, elapsed;
	internal bool started, paused;
	internal Func<Vector3> from;
	internal Action<Vector3> apply;
	internal Vector3 start, to;
	internal Action onComplete;

	public LTDescr setOnComplete (Action onComplete) { this.onComplete = onComplete; return this; }
	public LTDescr setDelay (float delay) { this.delay = delay; return this; }

	/// <summary>Advances one frame; tells whether the tween has ended.</summary>
	internal bool Tick (float dt)
	{
		if (paused) return false;
		if (!target) return true;
		if (!started) {
			delay -= dt;
			if (delay > 0.0001f) return false;
			started = true;
			start = from ();
			dt = 0f;
		}
		elapsed += dt;
		float t = time > 0f ? Mathf.Clamp01 (elapsed / time) : 1f;
		apply (Vector3.Lerp (start, to, t));
		return t >= 1f;
	}
}

public class LeanTween : MonoBehaviour
{
	static LeanTween runner;
	static int lastId;
	readonly List<LTDescr> tweens = new List<LTDescr> ();

	static LTDescr Add (GameObject target, float time, Func<Vector3> from, Action<Vector3> apply, Vector3 to)
	{
		if (!runner) {
			var go = new GameObject ("~LeanTween");
			DontDestroyOnLoad (go);
			runner = go.AddComponent<LeanTween> ();
		}
		var tween = new LTDescr { id = ++lastId, target = target, time = time, from = from, apply = apply, to = to };
		runner.tweens.Add (tween);
		return tween;
	}

	public static LTDescr move (GameObject gameObject, Vector3 to, float time) =>
		Add (gameObject, time, () => gameObject.transform.position, v => gameObject.transform.position = v, to);

	public static LTDescr moveX (GameObject gameObject, float to, float time) =>
		Add (gameObject, time, () => new Vector3 (gameObject.transform.position.x, 0f), v => SetPosition (gameObject, 0, v.x), new Vector3 (to, 0f));

	public static LTDescr moveY (GameObject gameObject, float to, float time) =>
		Add (gameObject, time, () => new Vector3 (gameObject.transform.position.y, 0f), v => SetPosition (gameObject, 1, v.x), new Vector3 (to, 0f));

	public static LTDescr rotateZ (GameObject gameObject, float to, float time) =>
		Add (gameObject, time, () => new Vector3 (gameObject.transform.eulerAngles.z, 0f), v => {
			Vector3 e = gameObject.transform.eulerAngles;
			gameObject.transform.eulerAngles = new Vector3 (e.x, e.y, v.x);
		}, new Vector3 (to, 0f));

	public static LTDescr delayedCall (GameObject gameObject, float delayTime, Action callback) =>
		Add (gameObject, 0f, () => Vector3.zero, v => { }, Vector3.zero).setDelay (delayTime).setOnComplete (callback);

	static void SetPosition (GameObject gameObject, int axis, float value)
	{
		Vector3 p = gameObject.transform.position;
		if (axis == 0) p.x = value; else p.y = value;
		gameObject.transform.position = p;
	}

	public static void cancel (int id) { if (runner) runner.tweens.RemoveAll (t => t.id == id); }
	public static void cancelAll () { if (runner) runner.tweens.Clear (); }
	public static void pauseAll () { if (runner) runner.tweens.ForEach (t => t.paused = true); }
	public static void resumeAll () { if (runner) runner.tweens.ForEach (t => t.paused = false); }

	/// <summary>Moves every tween, then calls the completions of those that ended, in the order they were made.</summary>
	void Update ()
	{
		List<LTDescr> ended = tweens.Where (t => t.Tick (Time.deltaTime)).ToList ();
		tweens.RemoveAll (ended.Contains);
		foreach (LTDescr tween in ended)
			if (tween.target) tween.onComplete?.Invoke ();
	}
}
