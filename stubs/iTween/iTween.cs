// Stand-in for the iTween package (not its code): each tween is a component on the object it
// moves, running frame by frame. MoveTo runs from where the object is when the tween is made;
// MoveBy, MoveAdd and RotateAdd add each frame's step to wherever the object now is.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	Vector3 from, to, applied;
	bool rotate, relative, spring, pingPong;
	float time, elapsed;
	GameObject completeTarget;
	string onComplete;

	/// <summary>Keys are taken as strings, so an enum value names its own key.</summary>
	public static Hashtable Hash (params object[] args)
	{
		var hash = new Hashtable ();
		for (int i = 0; i + 1 < args.Length; i += 2) hash[args[i].ToString ()] = args[i + 1];
		return hash;
	}

	public static void MoveBy (GameObject target, Hashtable args) => Launch (target, args, false, true);
	public static void MoveAdd (GameObject target, Hashtable args) => Launch (target, args, false, true);
	public static void MoveTo (GameObject target, Hashtable args) => Launch (target, args, false, false);
	public static void RotateAdd (GameObject target, Hashtable args) => Launch (target, args, true, true);

	static void Launch (GameObject target, Hashtable args, bool rotate, bool relative)
	{
		var tween = target.AddComponent<iTween> ();
		(tween.rotate, tween.relative) = (rotate, relative);
		tween.from = relative ? Vector3.zero : target.transform.position;
		Vector3 delta = new Vector3 (Value (args, "x"), Value (args, "y"), Value (args, "z"));
		tween.to = relative ? delta : new Vector3 (args.ContainsKey ("x") ? delta.x : tween.from.x,
			args.ContainsKey ("y") ? delta.y : tween.from.y, args.ContainsKey ("z") ? delta.z : tween.from.z);
		tween.time = args.ContainsKey ("time") ? Value (args, "time") : 1f;
		tween.spring = (args["easeType"] as string) == "spring";
		tween.pingPong = (args["loopType"] as string) == "pingPong";
		tween.completeTarget = args["oncompletetarget"] as GameObject ?? target;
		tween.onComplete = args["oncomplete"] as string;
		if (tween.time <= 0f) tween.Advance (0f);
	}

	static float Value (Hashtable args, string key) => args.ContainsKey (key) ? Convert.ToSingle (args[key]) : 0f;

	/// <summary>Spring: overshoots the end and settles on it.</summary>
	float Ease (float t) => spring ? 1f - (1f - t) * (1f - t) * (float)Math.Cos (t * Math.PI * 3) : t;

	void Update () => Advance (Time.deltaTime);

	void Advance (float dt)
	{
		elapsed += dt;
		float t = time > 0f ? Mathf.Clamp01 (elapsed / time) : 1f;
		Vector3 v = from + (to - from) * Ease (t);
		if (relative) (v, applied) = ((rotate ? transform.eulerAngles : transform.position) + v - applied, v);
		if (rotate) transform.eulerAngles = v; else transform.position = v;
		if (t < 1f) return;
		if (pingPong) {
			(from, to) = (to, from);
			elapsed = 0f;
			return;
		}
		Destroy (this);
		if (onComplete != null) completeTarget.SendMessage (onComplete);
	}
}
