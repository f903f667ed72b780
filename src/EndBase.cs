/*
 * Logs a message on the first collision only; later collisions are ignored.
 */
using UnityEngine;

public class EndBase : MonoBehaviour
{
	
	bool ended;
	
	void OnCollisionEnter2D (Collision2D coll)
	{
		if (!ended) {
			Debug.Log ("Touched it!");
			ended = true;
		}
	}
}
