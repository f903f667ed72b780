using UnityEngine;

public class Rotation : MonoBehaviour
{
	public float rotationSpeed;
	
	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Reapplied every frame, so collisions cannot change the spin.
		GetComponent<Rigidbody2D> ().angularVelocity = rotationSpeed;
	}
}
