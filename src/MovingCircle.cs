using UnityEngine;

public class MovingCircle : MonoBehaviour {

	private float timeCounter;
	private float speed;
	private float width;
	private float height;
	
	// Use this for initialization
	void Start () {
		speed = 4f;
		width = 2.0f;
		height = 3.0f;
		
	}
	
	// Update is called once per frame
	void Update () {
		
		// Moves in an ellipse around the world origin with half-axes 2 and 3. One lap takes about
		// 1.57 s.
		timeCounter += Time.deltaTime * speed;

		float x = Mathf.Cos (timeCounter) * width;
		float y = Mathf.Sin (timeCounter) * height;
		float z = 0f;

		transform.position = new Vector3 (x, y, z);
	}
}
