using UnityEngine;
using System.Collections;

/// <summary>
/// Centres the ball, loads the next scene, and then drops the ball in there before removing this
/// component.
/// </summary>
public class LevelTransition : MonoBehaviour {

	public GameObject MainBall;
	// what is the name of the level we want to take the player to
	public string LevelToLoad;

	private bool inTransition;

	private bool loadedNewLevel;

	private LevelEnd levelEnd;

	private TimeManager timeManager;

	//fixed ball speed
	private float modifiedDrag = 0.4f;

	// Use this for initialization
	void Start () {
		MainBall = GameObject.Find ("Ball");
		timeManager = GameObject.Find ("Time Counter").GetComponent<TimeManager> ();
		levelEnd = GameObject.Find ("end_zone").GetComponent<LevelEnd> ();
	}
	
	// Update is called once per frame
	void Update () {

		// The old ball and timer went with the old scene, so the first Update after loading
		// re-finds the new ones.
		if (loadedNewLevel) {
			Debug.Log ("reassigning ball and timer");
			MainBall = GameObject.Find ("Ball");
			timeManager = GameObject.Find ("Time Counter").GetComponent<TimeManager> ();
			loadedNewLevel = false;

			// starting the animation by the time we get to the new level
			StartCoroutine ("MoveBallAndLower");
			// Flips the new scene's timer. The flip at the end of MoveBallAndLower restores it.
			ToggleTimer ();
		}

		// checking if the ball is in the level end zone
		if (!inTransition && levelEnd.ballInZone) {
			StartTransition ();
		}

	}
	void StartTransition()	{
		// Freezes the level time while the ball is being centred.
		ToggleTimer ();
		inTransition = true;
		//making the ball drag less
		MainBall.GetComponent<QuadraticDrag> ().drag = modifiedDrag;
		//centering the ball
		StartCoroutine ("CenterBall");
	}

	// centering the ball horizontally
	IEnumerator CenterBall()	{
		Quaternion ballRotation = MainBall.transform.rotation;
		Vector3 ballPosition = MainBall.transform.position;
		Quaternion targetRotation = Quaternion.identity;
		Vector3 targetPosition = new Vector3(0, ballPosition.y);
		float _RawLerp = 0;
		float _Lerp = 0;
		float _Speed = 0.5f;
		// Mathf.Min clamps _Lerp to exactly 1, which ends the loop. At speed 0.5 this takes about
		// two seconds.
		while (_Lerp != 1)
		{
			_RawLerp += (Time.deltaTime * _Speed);
			_Lerp = Mathf.Min(_RawLerp, 1);
			MainBall.transform.rotation = Quaternion.Slerp(ballRotation, targetRotation, _Lerp);
			// Only x is animated; y is left to physics.
			MainBall.transform.position = new Vector3(Vector3.Lerp(ballPosition, targetPosition,_Lerp).x, MainBall.transform.position.y);

			if(_Lerp == 1){
				// Rotation is locked once the ball is upright, so it arrives level.
				MainBall.GetComponent<Rigidbody2D>().freezeRotation = true;
			}

			yield return null;
		}

		// when the animation ends, we load the level to get smooth transition
		LoadLevel ();
	}

	void LoadLevel()	{
		// keeping this script alive
		DontDestroyOnLoad (this);

		// This is set before loading so that Update runs the drop in the new scene.
		loadedNewLevel = true;

		// loading the new level
		Application.LoadLevel (LevelToLoad);
	}

	// handlint ball movement
	IEnumerator MoveBallAndLower(){
		// fixing the ball position when it is elevated
		MainBall.GetComponent<Rigidbody2D> ().constraints = (RigidbodyConstraints2D.FreezePositionX | RigidbodyConstraints2D.FreezePositionY) ^ ( RigidbodyConstraints2D.FreezeRotation);
		// target position is the ball's current position
		Vector3 targetPosition = MainBall.transform.position;
		// how high the starting offset is
		float startingOffset = 8;
		float _RawLerp = 0;
		float _Lerp = 0;
		float _Speed = 0.5f;

		//setting the ball offset
		MainBall.transform.position = new Vector3(MainBall.transform.position.x,MainBall.transform.position.y + startingOffset);
		// The ball is lifted 8 units and then lowered back to its spawn point over about two
		// seconds.
		Vector3 ballPosition = MainBall.transform.position;
		
		while (_Lerp != 1)
		{
			_RawLerp += (Time.smoothDeltaTime * _Speed);
			_Lerp = Mathf.Min(_RawLerp, 1);
			
			MainBall.transform.position = Vector3.Lerp(ballPosition, targetPosition,_Lerp);
			yield return null;
		}
		// The ball is held for one more second before physics and the timer resume.
		yield return new WaitForSeconds (1);

		
		MainBall.GetComponent<Rigidbody2D> ().constraints = RigidbodyConstraints2D.None;
		ToggleTimer ();
		// Only this component is removed; its object was kept through the load.
		Destroy (this);
	}

	//toggle the timer
	void ToggleTimer(){
		// This flips the state rather than setting it, so calls must stay paired to leave the
		// timer running.
		timeManager.isTimerEnabled = !timeManager.isTimerEnabled;
	}
}
