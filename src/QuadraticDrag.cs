using UnityEngine;

public class QuadraticDrag : MonoBehaviour {

	public float drag; 
	private Rigidbody2D Body;
	
	// Use this for initialization
	void Start () {

		Body = GetComponent<Rigidbody2D> ();
		// Built-in drag is zeroed so only this quadratic force slows the ball.
		Body.drag = 0;
	}
	
	// Update is called once per frame
	void FixedUpdate () {
	
		// The force opposes the velocity: speed 2 with drag 0.5 gives a force of 2.
		float magnitude = Body.velocity.sqrMagnitude * drag;

		Vector2 force = magnitude * -Body.velocity.normalized;
		
		Body.AddForce (force);

	}
}
