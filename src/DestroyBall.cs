/*
 * Destroys any object named Ball that collides with this one, spawns deathParticle at its last
 * pose, then reloads the current scene after two seconds.
 */
using UnityEngine;

public class DestroyBall : MonoBehaviour
{
	public GameObject deathParticle;

	void OnCollisionEnter2D (Collision2D target)
	{
		if (target.gameObject.name == "Ball") {
			Destroy (target.gameObject);
			Instantiate (deathParticle, target.transform.position, target.transform.rotation);
			Invoke ("ResetLevel", 2.0f);
		}

	}

	void ResetLevel ()
	{
		Application.LoadLevel (Application.loadedLevelName);
	}
}
