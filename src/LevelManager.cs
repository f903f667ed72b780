using UnityEngine;

public class LevelManager : MonoBehaviour {

	// Update is called once per frame
	void Update () {
		// Escape is Android's back button; it returns to level selection.
		if (Input.GetKeyDown(KeyCode.Escape)){
			Application.LoadLevel ("level_select");
		}
	}
}
