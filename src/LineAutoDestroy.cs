using UnityEngine;

public class LineAutoDestroy : MonoBehaviour {

	public float destructionTimer = 1;

	// Use this for initialization
	void Start () {

		// Each line piece removes itself destructionTimer seconds after spawning, one second by
		// default.
		Destroy (gameObject,destructionTimer);
	
	}
}
