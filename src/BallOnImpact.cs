using UnityEngine;

public class BallOnImpact : MonoBehaviour {

	public Transform objectCheck;
	public float objectCheckRadius;
	public LayerMask whatIsObject;
	private bool hittingObject;
	public AudioSource ballSoundEffect;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// This is checked every frame, so Play is called on each frame the circle overlaps a
		// whatIsObject layer.
		hittingObject = Physics2D.OverlapCircle (objectCheck.position, objectCheckRadius, whatIsObject);

		if (hittingObject) {
			ballSoundEffect.Play ();
		}
	}
}
