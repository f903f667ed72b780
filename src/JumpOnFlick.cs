/*
 * Turns a sharp phone rotation around the z axis into a diagonal jump, at most once per debounce
 * second and only while the body moves slower than MaxActivationSpeed.
 */
using UnityEngine;

public class JumpOnFlick : MonoBehaviour
{
	public float GyroThreshold = 1.7F; // Adjust value to your liking
	float lastFired;

	public float JumpStrength = 3;
	
	Rigidbody2D body;

	public float MaxActivationSpeed = 1.0f;

	public bool isEnabled = true;

	float debounce = 1;

	// Use this for initialization
	void Start ()
	{
		if (!Input.gyro.enabled) {
			Input.gyro.enabled = true;
		}
		lastFired = Time.time;

		body = GetComponent<Rigidbody2D> ();
	}
	
	void Update ()
	{
		float value = Input.gyro.rotationRateUnbiased.z;
		float now = Time.time;
		if (now - debounce > lastFired && body.velocity.magnitude < MaxActivationSpeed) {
			// A positive rate past the threshold jumps up-left and a negative one up-right;
			// JumpStrength 3 gives velocity (-3, 3) or (3, 3).
			if (value > GyroThreshold) {
				body.velocity = new Vector2 (JumpStrength * -1, JumpStrength);
				lastFired = now;
			} else if (value < GyroThreshold * -1) {
				body.velocity = new Vector2 (JumpStrength, JumpStrength);
				lastFired = now;
			}

		}
	}

}
