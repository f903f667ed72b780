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
		// Play only on the frame the circle first overlaps a whatIsObject layer.
		bool wasHitting = hittingObject;
		hittingObject = Physics2D.OverlapCircle (objectCheck.position, objectCheckRadius, whatIsObject);

		if (hittingObject && !wasHitting) {
			ballSoundEffect.Play ();
		}
	}
}
