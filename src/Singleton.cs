/*
 * Holds the obstacle velocity setting; GetInstance searches the scene on its first call and caches
 * the result.
 */
using UnityEngine;

public class Singleton : MonoBehaviour
{
	private static Singleton instance;
	public float obstacleVelocity = 1;
	
	public static Singleton GetInstance ()
	{
		if (instance == null) {
			instance = FindObjectOfType<Singleton> ();
		}	
		
		return instance;
	}	
	
	public float GetObstacleVelocity ()
	{
		return obstacleVelocity;
	}
}
