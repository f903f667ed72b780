/*
 * At start, reads each levelTags entry's PlayerPrefs flag into levelUnlocked, which LevelButtons
 * checks, and hides locks[i] for unlocked levels; locks and levelUnlocked need at least
 * levelTags.Length entries.
 */
using UnityEngine;

public class LevelSelectManager1 : MonoBehaviour
{
	
	
	public string[] levelTags;
	public GameObject[] locks;
	public bool[] levelUnlocked;
	
	// Use this for initialization
	void Start ()
	{
		for (int i = 0; i<levelTags.Length; i++) {
			
			
			if (PlayerPrefs.GetInt (levelTags [i]) == 0) {
				levelUnlocked [i] = false;
				
				
			} else {
				levelUnlocked [i] = true;
				
				
			}
			
			if (levelUnlocked [i]) {
				locks [i].SetActive (false);
			}
			
		}
	}
	
	// Update is called once per frame

	
	void Update ()
	{
		if (Input.GetKeyDown (KeyCode.Escape)) {
			Application.LoadLevel ("main_menu");
		}
	}
}
