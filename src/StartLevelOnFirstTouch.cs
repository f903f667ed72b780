/*
 * Freezes the Ball and pauses the timer when the scene starts, then on the first left mouse press
 * unfreezes it, starts the timer and removes this component.
 */
using UnityEngine;

public class StartLevelOnFirstTouch : MonoBehaviour
{
	private TimeManager timeManager;
	private Rigidbody2D ballBody;

	void Start ()
	{
		timeManager = FindObjectOfType<TimeManager> ();
		ballBody = GameObject.Find ("Ball").GetComponent<Rigidbody2D> ();

		timeManager.isTimerEnabled = false;
		ballBody.constraints = RigidbodyConstraints2D.FreezePositionX | RigidbodyConstraints2D.FreezePositionY | RigidbodyConstraints2D.FreezeRotation;
	}
	
	void Update ()
	{
		if (Input.GetMouseButton (0)) {
			timeManager.isTimerEnabled = true;
			ballBody.constraints = RigidbodyConstraints2D.None;
			Destroy (this);
		}

	}
}
