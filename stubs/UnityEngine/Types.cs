// Stand-in for the Unity engine's value types, assets and small services (not the engine).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
		public Vector2 (float x, float y) { this.x = x; this.y = y; }
		public static implicit operator Vector3 (Vector2 v) => new Vector3 (v.x, v.y, 0f);
		public static implicit operator Vector2 (Vector3 v) => new Vector2 (v.x, v.y);
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public Vector3 (float x, float y) : this (x, y, 0f) { }
		public static Vector3 zero => new Vector3 (0, 0, 0);
		public static Vector3 right => new Vector3 (1, 0, 0);
		public static Vector3 up => new Vector3 (0, 1, 0);
		public static Vector3 operator + (Vector3 a, Vector3 b) => new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator - (Vector3 a, Vector3 b) => new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator * (Vector3 a, float d) => new Vector3 (a.x * d, a.y * d, a.z * d);
		public static Vector3 operator * (float d, Vector3 a) => a * d;
		public static float Distance (Vector3 a, Vector3 b) => (float)Math.Sqrt ((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y) + (a.z - b.z) * (a.z - b.z));
		public static Vector3 Scale (Vector3 a, Vector3 b) => new Vector3 (a.x * b.x, a.y * b.y, a.z * b.z);
		public static Vector3 Lerp (Vector3 a, Vector3 b, float t) => a + (b - a) * Mathf.Clamp01 (t);
		public override string ToString () => "(" + x.ToString ("F2") + ", " + y.ToString ("F2") + ", " + z.ToString ("F2") + ")";
	}

	/// <summary>Holds Euler angles only, each kept between 0 and 360 degrees.</summary>
	public struct Quaternion
	{
		Vector3 angles;
		public static Quaternion Euler (float x, float y, float z) => Euler (new Vector3 (x, y, z));
		public static Quaternion Euler (Vector3 e) => new Quaternion { angles = new Vector3 (Wrap (e.x), Wrap (e.y), Wrap (e.z)) };
		public Vector3 eulerAngles => angles;
		static float Wrap (float a) => ((a % 360f) + 360f) % 360f;
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color (float r, float g, float b, float a = 1f) { this.r = r; this.g = g; this.b = b; this.a = a; }
	}

	public struct Bounds
	{
		public Vector3 center, size;
		public Bounds (Vector3 center, Vector3 size) { this.center = center; this.size = size; }
		public Vector3 min => center - size * 0.5f;
		public Vector3 max => center + size * 0.5f;
		/// <summary>
		/// Only x and y are compared, so boxes at any depth can meet. Unity's Bounds.Intersects
		/// compares z as well.
		/// </summary>
		public bool Intersects (Bounds o) => min.x <= o.max.x && max.x >= o.min.x && min.y <= o.max.y && max.y >= o.min.y;
		public override string ToString () => "Center: " + center + ", Extents: " + size * 0.5f;
	}

	public static class Mathf
	{
		public static int Clamp (int value, int min, int max) => Math.Min (Math.Max (value, min), max);
		public static float Clamp01 (float value) => Math.Min (Math.Max (value, 0f), 1f);
		public static float Round (float f) => (float)Math.Round (f, MidpointRounding.ToEven);
	}

	public static class Random
	{
		static System.Random random = new System.Random ();
		/// <summary>The maximum is excluded.</summary>
		public static int Range (int min, int max) => max <= min ? min : random.Next (min, max);
		/// <summary>Both ends are included.</summary>
		public static float Range (float min, float max) => min + (float)random.NextDouble () * (max - min);
	}

	public static class Debug
	{
		public static void Log (object message) => Console.WriteLine (message);
	}

	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
	}

	public static class LayerMask
	{
		// The layer names a Unity project keeps in its settings.
		static readonly Dictionary<string, int> layers = new Dictionary<string, int> { { "Default", 0 }, { "Ground", 8 }, { "IgnorePlayer", 9 } };
		public static int NameToLayer (string layerName) => layers.TryGetValue (layerName, out int layer) ? layer : -1;
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	[AttributeUsage (AttributeTargets.Class)]
	public class AddComponentMenu : Attribute
	{
		/// <summary>
		/// The menu name is dropped. In Unity it only places the script in the editor's Add
		/// Component menu.
		/// </summary>
		public AddComponentMenu (string menuName) { }
	}

	/// <summary>Art and sound are not here: an asset is a name.</summary>
	public class Sprite : Object { }
	public class AudioClip : Object { }

	public class SpriteRenderer : Behaviour
	{
		public Sprite sprite;
	}

	/// <summary>Keeps the parameters that scripts set; the host plays animation events with SendMessage.</summary>
	public class Animator : Behaviour
	{
		Dictionary<string, bool> bools = new Dictionary<string, bool> ();
		public float speed = 1f;
		/// <summary>
		/// Any name is stored, and a name never set reads false in GetBool. Unity's Animator knows
		/// only the parameters of its controller and warns about any other name.
		/// </summary>
		public void SetBool (string name, bool value) => bools[name] = value;
		public bool GetBool (string name) => bools.TryGetValue (name, out bool value) && value;

		internal override Component Clone ()
		{
			var a = (Animator)base.Clone ();
			a.bools = new Dictionary<string, bool> (bools);
			return a;
		}
	}
}
