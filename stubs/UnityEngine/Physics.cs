// A plain stand-in for the Unity engine: 2D bodies and box colliders with contacts, no collision response.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

	[System.Flags]
	public enum RigidbodyConstraints2D { None, FreezePositionX, FreezePositionY, FreezeRotation = 4 }

	public struct LayerMask {
		public int value;
		public static implicit operator int (LayerMask m) => m.value;
		public static implicit operator LayerMask (int v) => new () { value = v };
	}

	public class Rigidbody2D : Component {
		public Vector2 velocity;
		public float drag, angularVelocity, gravityScale = 1;
		public RigidbodyConstraints2D constraints;
		internal Vector2 force;

		public bool freezeRotation {
			set => constraints = value ? constraints | RigidbodyConstraints2D.FreezeRotation : constraints & ~RigidbodyConstraints2D.FreezeRotation;
		}

		public void AddForce (Vector2 f) => force += f;
	}

	// An axis-aligned box: size times the local scale, around the position.
	public class Collider2D : Behaviour {
		public bool isTrigger;
		public Vector2 size = new (1, 1);

		/// <summary>
		/// The box ignores the object's rotation here, unlike a Unity BoxCollider2D, which turns
		/// with its transform.
		/// </summary>
		internal Vector2 Gap (Vector3 p) {
			var c = transform.position;
			var s = transform.localScale;
			return new (System.MathF.Abs (p.x - c.x) - size.x * s.x / 2, System.MathF.Abs (p.y - c.y) - size.y * s.y / 2);
		}
	}

	public class Collision2D {
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
	}

	public static class Physics2D {
		static HashSet<(Collider2D, Collider2D)> touching = new ();

		static List<Collider2D> Colliders () => Engine.Live ().SelectMany (g => g.comps.OfType<Collider2D> ()).Where (c => c.enabled).ToList ();

		public static Collider2D OverlapCircle (Vector2 point, float radius, int layerMask) => Colliders ().FirstOrDefault (c => {
			var d = c.Gap (new (point.x, point.y));
			return (layerMask >> c.gameObject.layer & 1) != 0 && new Vector2 (System.MathF.Max (d.x, 0), System.MathF.Max (d.y, 0)).magnitude <= radius;
		});

		static void Send (Collider2D c, string method, object arg) {
			if (c.gameObject)
				c.gameObject.SendMessage (method, arg);
		}

		static void Pair (Collider2D a, Collider2D b, bool enter) {
			if (a.isTrigger || b.isTrigger) {
				var m = enter ? "OnTriggerEnter2D" : "OnTriggerExit2D";
				Send (a, m, b);
				Send (b, m, a);
			} else if (enter) {
				Send (a, "OnCollisionEnter2D", new Collision2D { gameObject = b.gameObject });
				Send (b, "OnCollisionEnter2D", new Collision2D { gameObject = a.gameObject });
			}
		}

		// Moves each body (mass 1), then sends the contacts that began or ended.
		internal static void Step () {
			float dt = Time.deltaTime;
			foreach (var r in Engine.Live ().SelectMany (g => g.comps.OfType<Rigidbody2D> ())) {
				var c = r.constraints;
				var v = (r.velocity + (new Vector2 (0, -9.81f) * r.gravityScale + r.force) * dt) * (1 / (1 + r.drag * dt));
				r.force = default;
				if (c.HasFlag (RigidbodyConstraints2D.FreezePositionX))
					v.x = 0;
				if (c.HasFlag (RigidbodyConstraints2D.FreezePositionY))
					v.y = 0;
				if (c.HasFlag (RigidbodyConstraints2D.FreezeRotation))
					r.angularVelocity = 0;
				r.velocity = v;
				r.transform.position += new Vector3 (v.x, v.y) * dt;
				r.transform.Rotate (0, 0, r.angularVelocity * dt);
			}
			var all = Colliders ();
			var now = new HashSet<(Collider2D, Collider2D)> ();
			for (int i = 0; i < all.Count; i++)
				for (int j = i + 1; j < all.Count; j++) {
					Collider2D a = all[i], b = all[j];
					// The boxes overlap when the centres are closer than the half sizes on both axes.
					var d = a.Gap (b.transform.position) + b.Gap (b.transform.position);
					if ((a.GetComponent<Rigidbody2D> () || b.GetComponent<Rigidbody2D> ()) && d.x < 0 && d.y < 0 && now.Add ((a, b)) && !touching.Contains ((a, b)))
						Pair (a, b, true);
				}
			foreach (var (a, b) in touching.Except (now))
				Pair (a, b, false);
			touching = now;
		}
	}
}
