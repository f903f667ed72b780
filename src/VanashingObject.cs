using UnityEngine;

public class VanashingObject : MonoBehaviour
{
	private float StartTime;
	public float m_waitInSeconds = 2.0f;
	
	// Use this for initialization
	void Start ()
	{
		StartTime = Time.time + m_waitInSeconds;
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Only visibility flips, every m_waitInSeconds (2 s by default); colliders are untouched.
		if (StartTime <= Time.time) {
			if (!GetComponent<Renderer>().enabled) {
				GetComponent<Renderer>().enabled = true;
			} else {
				GetComponent<Renderer>().enabled = false;
			}
			StartTime = Time.time + m_waitInSeconds;
		}
	}
}
