using UnityEngine;

public class MovingSquare : MonoBehaviour {

	public GameObject square; // target we move
	public float moveSpeed;// speed
	public Transform currentPoint;// target location
	public Transform[] points;// OBJECTS to move to
	public int pointSelection; // target locations to move to

	// Use this for initialization
	void Start () {
		// pointSelection must be a valid index into points.
		currentPoint = points [pointSelection];// object[0] is the next spot to move to
	}
	
	// Update is called once per frame
	void Update () {
		
		square.transform.position = Vector3.MoveTowards(square.transform.position,currentPoint.position, Time.deltaTime * moveSpeed);//position we have + position of point we want to move to, how long it takes * speed = how fast our point moves to the next spot 

		// Exact equality works because MoveTowards lands on the target without overshooting.
		if (square.transform.position == currentPoint.position) {//if the square reaches the point
			pointSelection++;//new position //increase the goal position
			// Wrapping to the first point loops the path.
			if(pointSelection == points.Length){ //+ back to the begining
				pointSelection =0;
			}


			currentPoint = points [pointSelection]; //change in position
		}
	}
}
