using UnityEngine;

public class LevelEnd : MonoBehaviour
{

	public bool ballInZone;

	public bool LevelLoadEnabled;
	public string levelToLoad;
	public string levelTag;
	// Use this for initialization
	void Start ()
	{
		ballInZone = false;
	}
	
	// Update is called once per frame
	void Update ()
	{
		// if the ball is in the last zone, save the level record and move to the next.
		if (ballInZone) {
			// This runs on every frame the ball stays in the zone, until a load replaces the
			// scene.
			float currentLevelTime = GameObject.Find ("Time Counter").GetComponent<TimeManager> ().totalTime;
			float storedLevelTime = PlayerPrefs.GetFloat (Application.loadedLevelName);
			
			// GetFloat returns 0 when no time is stored, so a first finish always records.
			if (storedLevelTime.ToString () == "0") {
				PlayerPrefs.SetFloat (Application.loadedLevelName, currentLevelTime);
			}
			
			else if (currentLevelTime < storedLevelTime) {
				PlayerPrefs.SetFloat (Application.loadedLevelName, currentLevelTime);
			}

			// Marks the level named by levelTag as unlocked; LevelSelectManager1 reads these
			// flags.
			PlayerPrefs.SetInt (levelTag, 1);

			if (LevelLoadEnabled) {
				Application.LoadLevel (levelToLoad);
			}

		}
	}

	void OnTriggerEnter2D (Collider2D other)
	{
		if (other.name == "Ball") {
			
			ballInZone = true;
		}
	}

	void OnTriggerExit2D (Collider2D other)
	{
		if (other.name == "Ball") {
			
			ballInZone = false;
		}
	}
}
