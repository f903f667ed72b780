/*
 * Every frame sets vertical velocity to a value read once from the scene's Singleton, leaving
 * horizontal velocity unchanged.
 */
using UnityEngine;

public class ObstacleMovement : MonoBehaviour
{
	private float velocity;
	private Rigidbody2D rigidBody;
		
	void Start ()
	{	
		rigidBody = GetComponent<Rigidbody2D> ();
		velocity = FindObjectOfType<Singleton>().GetObstacleVelocity();
	}
	
	void Update ()
	{
		rigidBody.velocity = new Vector2 (rigidBody.velocity.x, velocity);
	}
}
