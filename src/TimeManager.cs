using UnityEngine;
using UnityEngine.UI;

public class TimeManager : MonoBehaviour {

	public float startingTime;
	public float totalTime;
	private Text theText;

	public bool isTimerEnabled = true;

	// Use this for initialization
	void Start () {
		theText = GetComponent<Text> ();
	}
	
	// Update is called once per frame
	void Update () {

		if (isTimerEnabled) {
						startingTime += Time.deltaTime;
						// Rounded to hundredths: 12.3456 s shows as 12.35. startingTime keeps the
						// raw sum.
						totalTime = Mathf.Round (startingTime * 100f) / 100f;
						theText.text = "" + totalTime;
				} 
	}
}
