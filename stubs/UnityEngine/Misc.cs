// A plain stand-in for the Unity engine: time, input, scenes, prefs, log, camera, renderers, audio and text.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine {

	public static class Time {
		public static float time, deltaTime = .02f, smoothDeltaTime = .02f;
		public static int frameCount;
	}

	public enum KeyCode { Escape = 27 }

	public class Gyroscope {
		public bool enabled;
		public Vector3 rotationRateUnbiased;
	}

	// Set by the host: the touch is mouse button 0, Escape is Back.
	public static class Input {
		public static Gyroscope gyro = new ();
		public static Vector3 mousePosition;
		public static bool touching;
		public static HashSet<KeyCode> down = new ();
		public static bool GetKeyDown (KeyCode key) => down.Contains (key);
		public static bool GetMouseButton (int button) => button == 0 && touching;
	}

	public static class Application {
		public static string loadedLevelName;
		public static bool isPlaying = true;
		// The load happens at the end of the frame.
		public static void LoadLevel (string name) => Engine.next = name;
		public static void Quit () => isPlaying = false;
	}

	// Kept in a file in the working folder; missing keys read 0.
	public static class PlayerPrefs {
		const string F = "PlayerPrefs.txt";
		static Dictionary<string, string> d;
		static Dictionary<string, string> D => d ??= File.Exists (F) ? File.ReadAllLines (F).Select (l => l.Split ('\t')).ToDictionary (p => p[0], p => p[1]) : new ();

		static void Set (string key, float value) {
			D[key] = value.ToString (CultureInfo.InvariantCulture);
			File.WriteAllLines (F, d.Select (p => p.Key + "\t" + p.Value));
		}

		public static float GetFloat (string key) => D.TryGetValue (key, out var s) ? float.Parse (s, CultureInfo.InvariantCulture) : 0;
		public static int GetInt (string key) => (int)GetFloat (key);
		public static void SetFloat (string key, float value) => Set (key, value);
		public static void SetInt (string key, int value) => Set (key, value);

		public static void DeleteAll () {
			D.Clear ();
			File.Delete (F);
		}
	}

	public static class Debug {
		public static void Log (object message) => Console.WriteLine (message);
	}

	public static class Screen {
		public static int width = 1080, height = 1920;
	}

	public class Camera : Behaviour {
		public float orthographicSize = 5;
		/// <summary>
		/// Returns the first Camera found, unlike Unity, which returns the camera tagged
		/// MainCamera.
		/// </summary>
		public static Camera main => FindObjectOfType<Camera> ();

		// Orthographic: the screen's height spans twice orthographicSize.
		public Vector3 ScreenToWorldPoint (Vector3 p) {
			// The camera's rotation is ignored here, unlike Unity, which turns the point with the
			// camera.
			float k = 2 * orthographicSize / Screen.height;
			var c = transform.position;
			return new (c.x + (p.x - Screen.width / 2f) * k, c.y + (p.y - Screen.height / 2f) * k, c.z + p.z);
		}
	}

	public class Renderer : Component {
		public bool enabled = true;
	}

	public class Material {
		Dictionary<string, System.Numerics.Vector4> v = new ();
		public void SetVector (string name, System.Numerics.Vector4 value) => v[name] = value;
		public System.Numerics.Vector4 GetVector (string name) => v.GetValueOrDefault (name);
	}

	public class SpriteRenderer : Renderer {
		Material m;
		public Material material => m ??= new ();
	}

	public class AudioSource : Behaviour {
		public bool isPlaying;
		float start;
		// Seconds since the clip last started.
		public float time => Time.time - start;
		public void Play () => (isPlaying, start) = (true, Time.time);
	}
}

namespace UnityEngine.UI {

	public class Text : Behaviour {
		public string text;
	}
}
