/*
 * On click, sets the PlayerPrefs flag named by level1Tag to 1, then loads LinkToScene.
 */
using UnityEngine;

public class MainButtons : MonoBehaviour
{

	public string level1Tag;
	public string LinkToScene;

	public void StartKlik ()
	{
		Debug.Log ("test");
		PlayerPrefs.SetInt (level1Tag, 1);
		Application.LoadLevel (LinkToScene);

		
	}
}
