using UnityEngine;

public class LineRemoveCollider : MonoBehaviour {


	public float Timer;
	private float startTime;

	// Use this for initialization
	void Start () {
		
		startTime = Time.time;
	}
	
	// Update is called once per frame
	void Update () {
	
		// After Timer seconds the piece stays visible but stops colliding.
		if (startTime+Timer <= Time.time) {
			GetComponent<Collider2D>().enabled =false;

		}
	
	}
}
