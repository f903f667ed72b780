// The host's part: builds the scenes as the editor holds them and runs frames from typed commands.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

// Builds every scene of the game in code and plays it from standard input. The static constructor
// fills Engine.scenes with one builder per scene name, Start loads the first scene, and the loop
// hands each typed line to Do, which sets Input state or sends a message and then usually runs a
// frame. The loop ends when input runs out or Application.isPlaying turns false. Builders create
// objects with O, which puts them straight into the scene, and link components by assigning their
// fields.
Host.Start ("main_menu");
for (string line; Application.isPlaying && (line = Console.ReadLine ()) != null;)
	Host.Do (line);

public static class Host {
	const int LineLayer = 8;

	static Host () {
		Engine.scenes["main_menu"] = MainMenu;
		Engine.scenes["level_select"] = LevelSelect;
		Engine.scenes["high_scores"] = HighScoreTable;
		for (int n = 1; n <= 12; n++) {
			// k is a fresh copy on each pass. Lambdas that captured n would share the one loop
			// variable, so every one of them would build level 13.
			int k = n;
			Engine.scenes["level_" + n] = () => Level (k);
		}
	}

	public static void Start (string scene) => Engine.Load (scene, true);

	// One command; each but wait and show is followed by one frame.
	public static void Do (string line) {
		// Splits into at most two parts, so "click High Scores" gives the command click and the
		// name High Scores with its space kept.
		var a = line.Trim ().Split (' ', 2);
		var arg = a.Length > 1 ? a[1] : "";
		switch (a[0]) {
		case "":
			return;
		case "wait":
			for (int i = int.Parse (arg); i > 0; i--)
				Engine.Frame ();
			return;
		case "show":
			Show ();
			return;
		case "touch":
			var p = arg.Split (' ');
			Input.mousePosition = new Vector3 (float.Parse (p[0]), float.Parse (p[1]));
			Input.touching = true;
			break;
		case "release":
			Input.touching = false;
			break;
		case "back":
			// Engine.Frame clears Input.down at its end, so Escape reads as pressed during exactly
			// the frame run below.
			Input.down.Add (KeyCode.Escape);
			break;
		case "gyro":
			Input.gyro.rotationRateUnbiased = new Vector3 (0, 0, float.Parse (arg));
			break;
		case "click":
			// Find looks only at active objects. An unknown name sends nothing, but the frame
			// after the switch still runs.
			GameObject.Find (arg)?.SendMessage ("StartKlik");
			break;
		default:
			Console.WriteLine ("commands: touch X Y, release, back, gyro Z, click NAME, wait N, show");
			return;
		}
		Engine.Frame ();
	}

	static void Show () {
		Console.WriteLine (Application.loadedLevelName);
		foreach (var g in Engine.objs) {
			var t = g.transform;
			var s = $"  {g.name} {t.position}";
			var z = t.rotation.eulerAngles.z;
			if (z > .05f && z < 359.95f)
				s += $" rot {z:0.#}";
			if (t.localScale != new Vector3 (1, 1, 1))
				s += $" scale {t.localScale}";
			if (!g.activeSelf)
				s += " inactive";
			var x = g.GetComponent<Text> ();
			if (x)
				s += $" text '{x.text}'";
			var r = g.GetComponent<Renderer> ();
			if (r)
				s += r.enabled ? " shown" : " hidden";
			var c = g.GetComponent<Collider2D> ();
			if (c)
				s += c.enabled ? " collider on" : " collider off";
			var au = g.GetComponent<AudioSource> ();
			if (au)
				s += au.isPlaying ? " playing" : " silent";
			var cam = g.GetComponent<Camera> ();
			if (cam)
				s += $" size {cam.orthographicSize:0.##}";
			// Only a SpriteRenderer has a material here. Any other renderer, no renderer, or a
			// material without the key gives the zero vector, and nothing is printed.
			var e = (r as SpriteRenderer)?.material.GetVector ("_EmissionColor") ?? default;
			if (e != default)
				s += $" emission {e}";
			Console.WriteLine (s);
		}
	}

	static GameObject O (string name, float x = 0, float y = 0) {
		var g = new GameObject (name);
		g.transform.position = new Vector3 (x, y);
		return g;
	}

	// A prefab: kept out of the scene, copied in by Instantiate.
	static GameObject Prefab (string name) {
		var g = new GameObject (name);
		// The GameObject constructor has just added the template to Engine.objs. Removing it keeps
		// the template out of Find, messages and physics, while Instantiate adds each copy back.
		Engine.objs.Remove (g);
		return g;
	}

	static Collider2D Box (GameObject g, float w, float h) {
		var c = g.AddComponent<Collider2D> ();
		c.size = new Vector2 (w, h);
		return c;
	}

	static GameObject Body (GameObject g) {
		g.AddComponent<Rigidbody2D> ().gravityScale = 0;
		return g;
	}

	// Unlock tags are not the scene names, which keep the best times.
	static string Tag (int n) => "unlocked" + n;

	static void Button (string name, string scene) {
		var b = O (name).AddComponent<MainButtons> ();
		b.level1Tag = Tag (1);
		b.LinkToScene = scene;
	}

	static void MainMenu () {
		O ("Manager").AddComponent<Manager> ();
		var m = O ("Music");
		m.AddComponent<Soundtrack> ();
		m.AddComponent<AudioSource> ().Play ();
		Button ("Play", "level_select");
		Button ("High Scores", "high_scores");
	}

	static void LevelSelect () {
		var m = O ("LevelSelectManager1").AddComponent<LevelSelectManager1> ();
		m.levelTags = new string[12];
		m.locks = new GameObject[12];
		m.levelUnlocked = new bool[12];
		for (int i = 0; i < 12; i++) {
			// Three columns and four rows. For i = 4, x = 1 * 2 - 2 = 0 and y = 4 - 1 * 2 = 2; x
			// takes -2, 0 and 2, and y runs from 4 down to -2.
			float x = i % 3 * 2 - 2, y = 4 - i / 3 * 2;
			m.levelTags[i] = Tag (i + 1);
			O ("Level " + (i + 1), x, y).AddComponent<LevelButtons> ().LinkToScene = "level_" + (i + 1);
			m.locks[i] = O ("Lock " + (i + 1), x, y);
			m.locks[i].AddComponent<SpriteRenderer> ();
		}
	}

	static void HighScoreTable () {
		var h = O ("HighScores").AddComponent<HighScores> ();
		int i = 0;
		// Each public Text field of HighScores gets a new Text object. ++i runs before 6 - i is
		// read, so the first object is Time 1 at y 5 and the next is Time 2 at y 4.
		foreach (var f in typeof (HighScores).GetFields ().Where (f => f.FieldType == typeof (Text)))
			f.SetValue (h, O ("Time " + ++i, 0, 6 - i).AddComponent<Text> ());
		O ("LevelSelectManager").AddComponent<LevelSelectManager> ();
	}

	static void Level (int n) {
		var b = O ("Ball", 0, 4);
		b.AddComponent<Rigidbody2D> ();
		Box (b, .5f, .5f);
		b.AddComponent<QuadraticDrag> ().drag = .05f;
		b.AddComponent<JumpOnFlick> ();
		var hit = b.AddComponent<BallOnImpact> ();
		hit.objectCheck = b.transform;
		hit.objectCheckRadius = .3f;
		// 1 << 8 = 256 selects only layer 8, which is the layer Piece gives to dots and dashes.
		hit.whatIsObject = 1 << LineLayer;
		hit.ballSoundEffect = b.AddComponent<AudioSource> ();
		b.AddComponent<SpriteRenderer> ();
		b.AddComponent<EmissionColorOverride> ().EmissionColorReplacement = new Color (1, .5f, 0, 2);

		var cam = O ("Main Camera", 0, 1);
		cam.AddComponent<Camera> ();
		cam.AddComponent<CameraScaler> ();
		cam.AddComponent<FollowBall> ().player = b.transform;

		var t = O ("Time Counter", 0, 9);
		t.AddComponent<Text> ();
		t.AddComponent<TimeManager> ();

		var end = O ("end_zone", 0, -8);
		Box (end, 6, 1).isTrigger = true;
		var le = end.AddComponent<LevelEnd> ();
		// Finishing level n stores the tag of level n + 1, so level 4 gives unlocked5 and level 12
		// gives unlocked13.
		le.levelTag = Tag (n + 1);
		le.levelToLoad = "level_select";
		le.LevelLoadEnabled = n == 12;
		Box (O ("End Base", 0, -9), 6, 1).gameObject.AddComponent<EndBase> ();
		if (n < 12)
			O ("Level Transition").AddComponent<LevelTransition> ().LevelToLoad = "level_" + (n + 1);

		var draw = O ("Line Drawer").AddComponent<LineDrawing> ();
		draw.DotPrefab = Piece ("Dot");
		draw.DashPrefab = Piece ("Dash");
		O ("LevelManager").AddComponent<LevelManager> ();

		// Spikes beside the fall, or in it on levels 4, 7 and 10.
		if (n > 1) {
			// n % 3 sets x. A remainder of 1 gives 0, right under the ball, which starts at x 0; 2
			// gives 2 and 0 gives -2.
			var s = O ("Spikes", n % 3 * 2 - 2, -3);
			Box (s, 2, .5f);
			s.AddComponent<DestroyBall> ().deathParticle = Prefab ("Death Particle");
		}

		var o = O ("Obstacle", 2);
		Box (o, 1, 1);
		o.AddComponent<SpriteRenderer> ();
		// The obstacle kind follows n % 5. Levels 1, 6 and 11 give 1; levels 2, 7 and 12 give 2;
		// levels 3 and 8 give 3; levels 4 and 9 give 4; levels 5 and 10 fall to the default.
		switch (n % 5) {
		case 1:
			o.AddComponent<VanashingObject> ();
			break;
		case 2:
			o.AddComponent<MovingCircle> ();
			break;
		case 3:
			var sq = o.AddComponent<MovingSquare> ();
			sq.square = o;
			sq.moveSpeed = 2;
			sq.points = new[] { O ("Point A", 2, 2).transform, O ("Point B", -2, 2).transform };
			break;
		case 4:
			Body (o).AddComponent<ObstacleMovement> ();
			O ("Singleton").AddComponent<Singleton> ().obstacleVelocity = .5f;
			break;
		default:
			Body (o).AddComponent<Rotation> ().rotationSpeed = 90;
			break;
		}

		if (n == 1) {
			O ("First Touch").AddComponent<StartLevelOnFirstTouch> ();
			var a = O ("Tutorial").AddComponent<TutorialAnimation> ();
			a.start = O ("Swipe Start", -1.5f, -1).transform;
			a.end = O ("Swipe End", 1.5f).transform;
			a.hand = O ("Hand", -1.5f, -1).transform;
			a.hand.gameObject.AddComponent<SpriteRenderer> ();
			a.dash = O ("Swipe Dash", -1.5f, -1).transform;
			a.dash.gameObject.AddComponent<SpriteRenderer> ();
		}
	}

	static Transform Piece (string name) {
		var g = Prefab (name);
		g.layer = LineLayer;
		g.AddComponent<SpriteRenderer> ();
		Box (g, .16f, .16f);
		g.AddComponent<LineAutoDestroy> ();
		g.AddComponent<LineRemoveCollider> ().Timer = .5f;
		return g.transform;
	}
}
