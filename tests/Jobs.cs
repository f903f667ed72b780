/*
 * Runs the example game under xUnit. Each test loads a scene with Host.Start, which first destroys
 * every object, drives it with the console commands through Host.Do, and checks objects found by
 * name, PlayerPrefs and the loaded scene. Engine, Input and prefs state are all static, so
 * parallel runs are turned off. Every duration follows from the stub's fixed frame of .02 s, which
 * makes 50 frames a second.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

// One test a job, run through the example's scenes and commands.
public class Jobs {
	/// <summary>
	/// xUnit builds a new instance for each test, so this runs before every one. It undoes what the
	/// previous test left in the static prefs file, touch, gyro and isPlaying.
	/// </summary>
	public Jobs () {
		PlayerPrefs.DeleteAll ();
		Input.touching = false;
		Input.gyro.rotationRateUnbiased = default;
		Application.isPlaying = true;
	}

	static void Run (params string[] commands) => Array.ForEach (commands, Host.Do);
	static GameObject F (string name) => GameObject.Find (name);
	static string Scene => Application.loadedLevelName;

	/// <summary>
	/// Gives up after 1000 frames, which is 20 s at .02 s each, so a scene that never changes
	/// cannot keep a test running forever.
	/// </summary>
	static void RunUntil (Func<bool> done) {
		for (int i = 0; i < 1000 && !done (); i++)
			Run ("wait 1");
	}

	[Fact]
	public void MainMenu () {
		Host.Start ("main_menu");
		Run ("click Play");
		Assert.Equal ("level_select", Scene);
		Assert.Equal (1, PlayerPrefs.GetInt ("unlocked1"));
		Run ("back", "click High Scores");
		Assert.Equal ("high_scores", Scene);
		Run ("back", "back");
		Assert.False (Application.isPlaying);
	}

	[Fact]
	public void LevelSelect () {
		PlayerPrefs.SetInt ("unlocked1", 1);
		PlayerPrefs.SetInt ("unlocked12", 1);
		Host.Start ("level_select");
		var locks = F ("LevelSelectManager1").GetComponent<LevelSelectManager1> ().locks;
		// Level 1 is unlocked, so its lock is hidden. Level 2 is locked, so clicking it leaves the
		// scene as it is, while the unlocked level 12 opens.
		Assert.False (locks[0].activeSelf);
		Assert.True (locks[1].activeSelf);
		Run ("click Level 2");
		Assert.Equal ("level_select", Scene);
		Run ("click Level 12");
		Assert.Equal ("level_12", Scene);
		Run ("back");
		Assert.Equal ("level_select", Scene);
		Run ("back");
		Assert.Equal ("main_menu", Scene);
	}

	[Fact]
	public void HighScores () {
		PlayerPrefs.SetFloat ("level_3", 12.5f);
		Host.Start ("high_scores");
		Assert.Equal ("12.5", F ("Time 3").GetComponent<Text> ().text);
		Assert.Equal ("0", F ("Time 1").GetComponent<Text> ().text);
		Run ("back");
		Assert.Equal ("main_menu", Scene);
	}

	[Fact]
	public void StartAndTimer () {
		Host.Start ("level_1");
		var ball = F ("Ball").transform;
		var text = F ("Time Counter").GetComponent<Text> ();
		Run ("wait 20");
		Assert.Equal (4, ball.position.y);
		Assert.Null (text.text);
		// The touch command runs one frame itself. The expected 0.98 is 49 frames of the fixed .02
		// s.
		Run ("touch 100 100", "wait 49");
		Assert.True (ball.position.y < 0);
		Assert.Equal ("0.98", text.text);
	}

	[Fact]
	public void Drawing () {
		Host.Start ("level_1");
		// (540, 960) is the middle of the 1080 by 1920 screen. The second point is 100 pixels
		// right and 100 up, so the line runs at 45 degrees and the dash is turned to about 315.
		Run ("touch 540 960", "touch 640 1060");
		var dots = Engine.objs.Where (g => g.name == "Dot").Select (g => g.transform.position).ToList ();
		var dash = F ("Dash").transform;
		Assert.Equal (2, dots.Count);
		Assert.True (Vector3.Lerp (dots[0], dots[1], .5f) == dash.position);
		// The dash is stretched on y so that its .16 box spans the gap between the two dots.
		Assert.Equal (Vector3.Distance (dots[0], dots[1]) / .16f, dash.localScale.y, 3);
		Assert.InRange (dash.rotation.eulerAngles.z, 314, 316);
		Run ("release", "touch 300 500", "release");
		Assert.Single (Engine.objs, g => g.name == "Dash");
		// 25 frames make the .5 s of LineRemoveCollider.Timer set in Host.Piece.
		Run ("wait 25");
		Assert.False (dash.GetComponent<Collider2D> ().enabled);
		Run ("wait 30");
		Assert.DoesNotContain (Engine.objs, g => g.name is "Dot" or "Dash");
	}

	[Fact]
	public void Ball () {
		Host.Start ("level_1");
		var ball = F ("Ball");
		var body = ball.GetComponent<Rigidbody2D> ();
		var sound = ball.GetComponent<AudioSource> ();
		Run ("wait 50", "touch 540 2000", "release");
		Assert.False (sound.isPlaying);
		Run ("gyro 3");
		Assert.Equal ((-3f, 3f), (body.velocity.x, body.velocity.y));
		// Too fast, and within a second: no jump back.
		Run ("gyro -3", "gyro 0", "wait 9");
		Assert.InRange (body.velocity.x, -2.99f, -2);
		// A line piece under the ball: the sound plays.
		var y = (ball.transform.position.y - Camera.main.transform.position.y) / Camera.main.orthographicSize * 960 + 960;
		var x = ball.transform.position.x / Camera.main.orthographicSize * 960 + 540;
		Run ($"touch {x} {y}", "wait 1");
		Assert.True (sound.isPlaying);
		// Resting on it: the clip is not started again.
		Run ("wait 3");
		Assert.True (sound.time > 0);
		Assert.Equal (ball.transform.position.y - 3, Camera.main.transform.position.y, 3);
		Assert.Equal (5.56, Camera.main.orthographicSize, 2);
	}

	[Fact]
	public void Finish () {
		var log = new StringWriter ();
		Console.SetOut (log);
		Host.Start ("level_1");
		Run ("touch 100 100", "release");
		RunUntil (() => Scene == "level_2");
		var time = PlayerPrefs.GetFloat ("level_1");
		Assert.InRange (time, 1, 2);
		Assert.Equal (1, PlayerPrefs.GetInt ("unlocked2"));
		Run ("wait 1");
		var ball = F ("Ball");
		Assert.InRange (ball.transform.position.y, 11.9f, 12);
		Assert.False (F ("Time Counter").GetComponent<TimeManager> ().isTimerEnabled);
		Run ("wait 160");
		Assert.InRange (ball.transform.position.y, 3, 4);
		Assert.Equal (RigidbodyConstraints2D.None, ball.GetComponent<Rigidbody2D> ().constraints);
		Assert.True (F ("Time Counter").GetComponent<TimeManager> ().isTimerEnabled);
		Assert.Single (Engine.objs, g => g.GetComponent<LevelTransition> ());
		Assert.Single (log.ToString ().Split ('\n'), l => l == "reassigning ball and timer");
		Assert.Single (log.ToString ().Split ('\n'), l => l == "Touched it!");
		Host.Start ("level_12");
		RunUntil (() => Scene == "level_select");
		Assert.Equal ("level_select", Scene);
	}

	// A stored time is replaced only by a better one.
	[Theory]
	[InlineData (.5f, .5f)]
	[InlineData (99f, 1.66f)]
	public void BestTime (float stored, float kept) {
		// With .5 stored, the run is slower and .5 stays. With 99 stored, the measured 1.66
		// replaces it.
		PlayerPrefs.SetFloat ("level_1", stored);
		Host.Start ("level_1");
		Run ("touch 100 100", "release");
		RunUntil (() => Scene == "level_2");
		Assert.Equal (kept, PlayerPrefs.GetFloat ("level_1"));
	}

	[Fact]
	public void Death () {
		Host.Start ("level_4");
		var ball = F ("Ball");
		RunUntil (() => !ball);
		var particle = F ("Death Particle");
		// On level 4 the spikes sit at x 0, in the ball's fall, and the particle stands at the
		// ball's last position.
		Assert.True (particle.transform.position == ball.transform.position);
		// The particle is still there after 99 frames and gone after 100, and 100 frames of .02 s
		// make two seconds.
		Run ("wait 99");
		Assert.Same (particle, F ("Death Particle"));
		Run ("wait 1");
		Assert.Null (F ("Death Particle"));
		Assert.Equal (4, F ("Ball").transform.position.y);
	}

	[Fact]
	public void Obstacles () {
		Host.Start ("level_2");
		Run ("wait 10");
		// The expected point lies on an ellipse with radii 2 and 3, at angle .8.
		Assert.True (F ("Obstacle").transform.position == new Vector3 (2 * MathF.Cos (.8f), 3 * MathF.Sin (.8f)));
		Host.Start ("level_3");
		Run ("wait 75");
		// 1.5 s at moveSpeed 2 covers 3 units. That is 2 up from (2, 0) to Point A at (2, 2), then
		// 1 toward Point B, which gives (1, 2).
		Assert.True (F ("Obstacle").transform.position == new Vector3 (1, 2));
		Host.Start ("level_4");
		Run ("wait 51");
		Assert.Equal (.5f, F ("Obstacle").transform.position.y, 3);
		Host.Start ("level_5");
		Run ("wait 51");
		// Level 5 (5 % 5 is 0) gets Rotation with rotationSpeed 90, so the expected 90 degrees is
		// one second of turning.
		Assert.Equal (90, F ("Obstacle").transform.rotation.eulerAngles.z, 1);
		Host.Start ("level_6");
		var r = F ("Obstacle").GetComponent<Renderer> ();
		Run ("wait 99");
		Assert.True (r.enabled);
		Run ("wait 1");
		// Level 6 (6 % 5 is 1) gets VanashingObject, and its renderer goes off at the 100th frame,
		// two seconds in.
		Assert.False (r.enabled);
	}

	[Fact]
	public void Music () {
		Host.Start ("main_menu");
		var music = F ("Music");
		Run ("click Play", "back");
		Assert.Equal ("main_menu", Scene);
		// The main menu builder makes a new Music object on each load. A single Music that is the
		// same object means the first one stayed and the new one is gone.
		Assert.Single (Engine.objs, g => g.name == "Music");
		Assert.Same (music, F ("Music"));
		Assert.True (music.GetComponent<AudioSource> ().isPlaying);
	}

	[Fact]
	public void TutorialAndEmission () {
		Host.Start ("level_1");
		Transform start = F ("Swipe Start").transform, hand = F ("Hand").transform, dash = F ("Swipe Dash").transform;
		Run ("wait 30");
		var x = hand.position.x;
		Assert.InRange (x, -1, 1.4f);
		Assert.True (Vector3.Lerp (start.position, hand.position, .5f) == dash.position);
		Assert.Equal (Vector3.Distance (start.position, hand.position) / .16f, dash.localScale.y, 3);
		Run ("wait 45");
		Assert.True (hand.position.x < x);
		var emission = F ("Ball").GetComponent<SpriteRenderer> ().material.GetVector ("_EmissionColor");
		Assert.Equal (new System.Numerics.Vector4 (1, .5f, 0, 2), emission);
	}
}
