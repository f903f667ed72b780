/*
 * Loads LinkToScene only if the level number read from its name is unlocked in
 * LevelSelectManager1.levelUnlocked.
 */
using UnityEngine;


public class LevelButtons : MonoBehaviour
{

	public LevelSelectManager1 theLevelSelectManager;
	int i;
	public string LinkToScene;
	// Use this for initialization
	void Start ()
	{
		theLevelSelectManager = FindObjectOfType<LevelSelectManager1> ();
	}
	
	public void StartKlik ()
	{


		// The last character must be a digit; "level_12" parses "12" to index 11, while "level_3"
		// fails on "_3" and uses 3, giving index 2.
		string LevelReuest = LinkToScene.Substring (LinkToScene.Length - 1, 1);
		string LevelReuest2 = LinkToScene.Substring (LinkToScene.Length - 2, 2);
		
		i = int.Parse (LevelReuest);
		
		int number;
				if (int.TryParse (LevelReuest2, out number)) {
						i = number;
						i--;
				} else {
						i--;
				}

		Debug.Log (i);
		
		if (theLevelSelectManager.levelUnlocked [i] == true) {
			Application.LoadLevel (LinkToScene);
		}
	}

}
