/*
 * At start, shows the stored best time for each of twelve levels, reading PlayerPrefs keys level_1
 * to level_12 into the matching Text fields in order.
 */
using UnityEngine;
using UnityEngine.UI;

public class HighScores : MonoBehaviour {

	public Text LevelOneText;
	public Text LevelTwoText;
	public Text LevelThreeText;
	public Text LevelFourText;
	public Text LevelFiveText;
	public Text LevelSixText;
	public Text LevelSevenText;
	public Text LevelEightText;

	public Text LevelNineText;
	public Text LevelTenText;
	public Text LevelElevenText;
	public Text LevelTwelveText;
	// Use this for initialization
	void Start () {

		// GetFloat returns 0 for a key that was never saved, so a level with no recorded time
		// shows 0.
		LevelOneText.text = PlayerPrefs.GetFloat("level_1").ToString();
		LevelTwoText.text = PlayerPrefs.GetFloat("level_2").ToString();
		LevelThreeText.text = PlayerPrefs.GetFloat("level_3").ToString();
		LevelFourText.text = PlayerPrefs.GetFloat("level_4").ToString();
		LevelFiveText.text = PlayerPrefs.GetFloat("level_5").ToString();
		LevelSixText.text = PlayerPrefs.GetFloat("level_6").ToString();
		LevelSevenText.text = PlayerPrefs.GetFloat("level_7").ToString();
		LevelEightText.text = PlayerPrefs.GetFloat("level_8").ToString();
		LevelNineText.text = PlayerPrefs.GetFloat("level_9").ToString();
		LevelTenText.text = PlayerPrefs.GetFloat("level_10").ToString();
		LevelElevenText.text = PlayerPrefs.GetFloat("level_11").ToString();
		LevelTwelveText.text = PlayerPrefs.GetFloat("level_12").ToString();
	}

}
