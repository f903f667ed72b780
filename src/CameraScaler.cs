using UnityEngine;

public class CameraScaler : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Keeps the visible width at 6.25 units. A 1080x1920 screen gives a size of 5.56.
		Camera.main.orthographicSize = 6.25f * Screen.height/Screen.width * 0.5f;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
