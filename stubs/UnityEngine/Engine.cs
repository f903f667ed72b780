// A plain stand-in for the Unity engine: objects, components, messages, coroutines and the frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public class Object {
		internal bool dead;
		public virtual string name { get; set; }

		static bool Gone (Object o) => o is null || o.dead;
		public static bool operator == (Object a, Object b) => Gone (a) ? Gone (b) : (object)a == b;
		public static bool operator != (Object a, Object b) => !(a == b);
		public static implicit operator bool (Object o) => !Gone (o);

		// Takes effect at the end of the frame, or t seconds later.
		public static void Destroy (Object o, float t = 0) => Engine.doomed.Add ((o, Time.time + t));
		public static void DontDestroyOnLoad (Object o) => ((o as Component)?.gameObject ?? (GameObject)o).kept = true;
		public static T FindObjectOfType<T> () => Engine.Live ().SelectMany (g => g.comps).OfType<T> ().FirstOrDefault ();

		/// <summary>
		/// Copies keep the template's name, unlike Unity, which appends (Clone) to it.
		/// </summary>
		public static Object Instantiate (Object o, Vector3 position, Quaternion rotation) {
			var c = o as Component;
			var g = (c?.gameObject ?? (GameObject)o).Copy ();
			g.transform.position = position;
			g.transform.rotation = rotation;
			Engine.Awake (g);
			return c ? g.comps[c.gameObject.comps.IndexOf (c)] : g;
		}
	}

	public class GameObject : Object {
		internal List<Component> comps = new ();
		internal bool kept;
		public int layer;
		public bool activeSelf { get; private set; } = true;
		public Transform transform { get; private set; }

		// A new object joins the scene; the host takes prefabs out of Engine.objs.
		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform> ();
			Engine.objs.Add (this);
		}

		public T AddComponent<T> () where T : Component, new () {
			var c = new T { gameObject = this };
			comps.Add (c);
			return c;
		}

		public T GetComponent<T> () => comps.OfType<T> ().FirstOrDefault ();
		public void SetActive (bool value) => activeSelf = value;
		public static GameObject Find (string name) => Engine.Live ().FirstOrDefault (g => g.name == name);

		/// <summary>
		/// A method that no component has is silently ignored here, unlike Unity, whose SendMessage
		/// by default logs an error when nothing receives it.
		/// </summary>
		public void SendMessage (string method, object arg = null) {
			foreach (var b in comps.OfType<MonoBehaviour> ().ToList ())
				b.Send (method, arg);
		}

		internal GameObject Copy () {
			var g = (GameObject)MemberwiseClone ();
			g.comps = comps.Select (c => c.Clone (g)).ToList ();
			g.transform = (Transform)g.comps[0];
			Engine.objs.Add (g);
			return g;
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public T GetComponent<T> () => gameObject.GetComponent<T> ();

		internal Component Clone (GameObject g) {
			var c = (Component)MemberwiseClone ();
			c.gameObject = g;
			return c;
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class Transform : Component {
		public Vector3 position, localScale = new (1, 1, 1);
		public Quaternion rotation = Quaternion.identity;
		public void Rotate (float x, float y, float z) => rotation *= Quaternion.Euler (x, y, z);
	}

	public class WaitForSeconds {
		internal float t;
		public WaitForSeconds (float seconds) => t = seconds;
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;

		// Messages are found by name, private ones too.
		internal object Send (string method, object arg = null) {
			var m = GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			return m?.Invoke (this, m.GetParameters ().Length > 0 ? new[] { arg } : null);
		}

		public void StartCoroutine (string method) => StartCoroutine ((IEnumerator)Send (method));
		public void StartCoroutine (IEnumerator routine) => Engine.Step (this, routine);
		public void Invoke (string method, float time) => Engine.invokes.Add ((this, method, Time.time + time));
	}

	// The host's side: the scene table, the objects of the scene and the frame.
	public static class Engine {
		public static Dictionary<string, Action> scenes = new ();
		public static List<GameObject> objs = new ();
		internal static List<(Object o, float t)> doomed = new ();
		internal static List<(MonoBehaviour b, IEnumerator e, float t)> routines = new ();
		internal static List<(MonoBehaviour b, string m, float t)> invokes = new ();
		internal static string next;

		internal static List<GameObject> Live () => objs.Where (g => g.activeSelf).ToList ();
		/// <summary>
		/// Start, Update and FixedUpdate reach every behaviour on an active object even when its
		/// enabled is false, unlike Unity, which skips disabled behaviours.
		/// </summary>
		static List<MonoBehaviour> Behaviours () => Live ().SelectMany (g => g.comps.OfType<MonoBehaviour> ()).ToList ();
		static void Send (string method) => Behaviours ().ForEach (b => b.Send (method));
		internal static void Awake (GameObject g) => g.SendMessage ("Awake");

		static void Starts () {
			foreach (var b in Behaviours ().Where (b => !b.started)) {
				b.started = true;
				b.Send ("Start");
			}
		}

		// Runs a coroutine to its next yield: null waits a frame, WaitForSeconds its time.
		internal static void Step (MonoBehaviour b, IEnumerator e) {
			if (e.MoveNext ())
				routines.Add ((b, e, Time.time + (e.Current is WaitForSeconds w ? w.t : .01f)));
		}

		static void Kill (Object o) {
			o.dead = true;
			if (o is Component c)
				c.gameObject.comps.Remove (c);
			else if (objs.Remove ((GameObject)o))
				((GameObject)o).comps.ForEach (k => k.dead = true);
		}

		static void Sweep () {
			foreach (var d in doomed.Where (d => d.t <= Time.time).ToList ()) {
				doomed.Remove (d);
				Kill (d.o);
			}
		}

		// Destroys all but the kept objects (all, when fresh), builds the scene, then Awake and Start.
		public static void Load (string name, bool fresh = false) {
			if (!scenes.TryGetValue (name, out var build)) {
				Console.WriteLine ($"Error: scene '{name}' is not in the build");
				return;
			}
			objs.Where (g => fresh || !g.kept).ToList ().ForEach (Kill);
			Application.loadedLevelName = name;
			int n = objs.Count;
			build ();
			objs.Skip (n).ToList ().ForEach (Awake);
			Starts ();
			Sweep ();
		}

		public static void Frame () {
			Time.time = ++Time.frameCount * Time.deltaTime;
			Starts ();
			Send ("FixedUpdate");
			Physics2D.Step ();
			Send ("Update");
			foreach (var r in routines.Where (r => r.t <= Time.time).ToList ()) {
				routines.Remove (r);
				if (r.b)
					Step (r.b, r.e);
			}
			foreach (var i in invokes.Where (i => i.t <= Time.time).ToList ()) {
				invokes.Remove (i);
				if (i.b)
					i.b.Send (i.m);
			}
			Sweep ();
			Input.down.Clear ();
			if (next != null) {
				var n = next;
				next = null;
				Load (n);
			}
		}
	}
}
