/*
 * Quits the application when Escape is pressed.
 */
using UnityEngine;

public class Manager : MonoBehaviour
{
	void Update ()
	{
		if (Input.GetKeyDown (KeyCode.Escape)) {
			Application.Quit ();
		}
	}
}
