/*
 * Loads the main_menu scene whenever Escape is pressed.
 */
using UnityEngine;

public class LevelSelectManager : MonoBehaviour {


	void Update () {
		if (Input.GetKeyDown(KeyCode.Escape)){
			Application.LoadLevel ("main_menu");
		}
	}
}
