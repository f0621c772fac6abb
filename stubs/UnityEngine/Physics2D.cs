// Stand-in for Unity's 2D physics (not a physics engine): bodies move by velocity and gravity,
// and boxes that start or stop overlapping send the trigger and collision messages. There is no
// collision response.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Collider2D : Behaviour
	{
		public bool isTrigger;
		public Vector2 offset;
		public Vector2 size = new Vector2 (1f, 1f);

		public Bounds bounds {
			get {
				Vector3 scale = transform.lossyScale;
				Vector3 center = transform.position + Vector3.Scale (offset, scale);
				// The box is only scaled and moved, never turned. Unity's Collider2D.bounds
				// encloses the collider as rotated, which this stub ignores.
				return new Bounds (center, new Vector3 (size.x * System.Math.Abs (scale.x), size.y * System.Math.Abs (scale.y), 0f));
			}
		}
	}

	public class BoxCollider2D : Collider2D { }

	public class Collision2D
	{
		public Collider2D collider { get; internal set; }
		public GameObject gameObject => collider.gameObject;
	}

	public class Rigidbody2D : Component
	{
		public bool isKinematic;
		public float gravityScale = 1f;
		public Vector2 velocity;
		public float angularVelocity;

		/// <summary>A force on a body of mass 1, given at once.</summary>
		public void AddForce (Vector2 force)
		{
			velocity = new Vector2 (velocity.x + force.x, velocity.y + force.y);
		}
		public void AddTorque (float torque) => angularVelocity += torque;
	}

	public class HingeJoint2D : Behaviour { }

	static class Physics2D
	{
		const float gravity = -9.81f;
		internal static readonly HashSet<(Collider2D, Collider2D)> contacts = new HashSet<(Collider2D, Collider2D)> ();

		internal static void Step (float dt)
		{
			List<GameObject> live = Host.scene.Where (g => g.activeInHierarchy).ToList ();
			foreach (Rigidbody2D rb in live.Select (g => g.GetComponent<Rigidbody2D> ()).Where (rb => rb && !rb.isKinematic)) {
				rb.velocity = new Vector2 (rb.velocity.x, rb.velocity.y + gravity * rb.gravityScale * dt);
				rb.transform.position = rb.transform.position + (Vector3)rb.velocity * dt;
				if (rb.angularVelocity != 0f) rb.transform.eulerAngles = rb.transform.eulerAngles + new Vector3 (0, 0, rb.angularVelocity * dt);
			}
			List<Collider2D> colliders = live.SelectMany (g => g.Components.OfType<Collider2D> ()).Where (c => c.enabled).ToList ();
			var now = new HashSet<(Collider2D, Collider2D)> ();
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++)
					if (colliders[i].gameObject != colliders[j].gameObject && colliders[i].bounds.Intersects (colliders[j].bounds))
						now.Add ((colliders[i], colliders[j]));
			foreach (var pair in contacts.Where (p => !now.Contains (p)).ToList ()) {
				contacts.Remove (pair);
				if (Alive (pair.Item1) && Alive (pair.Item2)) Tell (pair, "Exit2D");
			}
			foreach (var pair in now.Where (p => !contacts.Contains (p)).ToList ()) {
				contacts.Add (pair);
				if (Alive (pair.Item1) && Alive (pair.Item2)) Tell (pair, "Enter2D");
			}
		}

		static bool Alive (Collider2D c) => c && c.enabled && c.gameObject.activeInHierarchy;

		static void Tell ((Collider2D a, Collider2D b) pair, string phase)
		{
			bool trigger = pair.a.isTrigger || pair.b.isTrigger;
			Send (pair.a.gameObject, trigger, phase, pair.b);
			Send (pair.b.gameObject, trigger, phase, pair.a);
		}

		// Sent to every script of the object, enabled or not, as Unity does.
		static void Send (GameObject to, bool trigger, string phase, Collider2D other)
		{
			object arg = trigger ? other : (object)new Collision2D { collider = other };
			foreach (MonoBehaviour m in to.Components.OfType<MonoBehaviour> ().ToList ())
				m.Send ((trigger ? "OnTrigger" : "OnCollision") + phase, arg);
		}
	}
}
