using UnityEngine;

public class FollowBall : MonoBehaviour {

	public Transform player;
	
	// Update is called once per frame
	void Update () {
	
		// Sits three units below the ball and stops moving once the ball is destroyed.
		if (player) {
			transform.position = new Vector3 (transform.position.x, player.position.y - 3, transform.position.z);
		}
	}
}
