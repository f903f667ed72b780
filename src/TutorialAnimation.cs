/*
 * Loops a hint: every animationLength seconds a new run moves hand from start to end while dash
 * turns to the stroke direction and stretches from start to hand.
 */
using UnityEngine;
using System.Collections;

public class TutorialAnimation : MonoBehaviour
{
	public Transform start;
	public Transform end;
	public Transform hand;
	public Transform dash;
	public float animationLength = 1.5f;
	
	// Use this for initialization
	void Start ()
	{
		StartCoroutine ("Animation");
	}
	
	IEnumerator Animation ()
	{
		while (true) {
			StartCoroutine (DoAnimation ());
			yield return new WaitForSeconds (animationLength);
		}
	}

	IEnumerator DoAnimation ()
	{
		float _RawLerp = 0;
		float _Lerp = 0;
		// A run lasts 90% of the period, so 1.5 seconds gives a 1.35-second run and a short pause
		// before the next.
		float _Speed = 1f / (animationLength * 0.9f);

		// Rotate adds to the current rotation, so resetting first stops turns piling up across
		// runs.
		dash.rotation = Quaternion.identity;

		if ((start.position - end.position).x < 0) {
			dash.Rotate (0f, 0f, -Vector3.Angle (Vector3.up, end.position - start.position));
			
		} else {
			dash.Rotate (0f, 0f, Vector3.Angle (Vector3.up, end.position - start.position));
		}

		while (_Lerp != 1) {
			_RawLerp += (Time.deltaTime * _Speed);
			_Lerp = Mathf.Min (_RawLerp, 1);
			hand.position = Vector3.Lerp (start.position, end.position, _Lerp);
			dash.position = Vector3.Lerp (start.position, hand.position, 0.5f);

			float distance = Vector3.Distance (start.position, hand.position);
			dash.localScale = new Vector3 (1, distance / 0.16f, 1);
			yield return null;
		}

	}
}
