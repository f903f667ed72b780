/*
 * While the left mouse button is held, drops a dot at each new pointer position in world space and
 * links it to the previous dot with a dash centred, rotated and stretched between them.
 */
using UnityEngine;

public class LineDrawing : MonoBehaviour
{
	public Transform DotPrefab;
	public Transform DashPrefab;
	
	private Vector3 lastDotPosition;
	private bool lastPointExists;
	
	// Use this for initialization
	void Start ()
	{
		lastPointExists = false;
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (Input.GetMouseButton(0))
		{
			Vector3 newDotPosition = Camera.main.ScreenToWorldPoint (Input.mousePosition);
			newDotPosition.z = 0;
			// Holding the pointer still adds no dots, since the position must differ from the last
			// one.
			if (newDotPosition != lastDotPosition)
			{
				MakeADot(newDotPosition);
			}

		}
		else
		{
			// Releasing the button ends the stroke, so the next dot gets no dash back to this one.
			lastPointExists = false;
		}
	}
	
	void MakeADot(Vector3 newDotPosition)
	{
		Transform DotTransform = (Transform) Instantiate(DotPrefab,newDotPosition, Quaternion.identity);

		if (lastPointExists) {
			Transform DashTransform = (Transform) Instantiate (DashPrefab, Vector3.Lerp (newDotPosition, lastDotPosition, 0.5f), Quaternion.identity);

			// Vector3.Angle is unsigned, so the side is picked by direction: a stroke moving right
			// rotates clockwise from up, one moving left counter-clockwise.
			if ((lastDotPosition - newDotPosition).x < 0) {
				DashTransform.Rotate (0f, 0f, -Vector3.Angle (Vector3.up, newDotPosition - lastDotPosition));

			} else {
				DashTransform.Rotate (0f, 0f, Vector3.Angle (Vector3.up, newDotPosition - lastDotPosition));
			}
			
			float distance = Vector3.Distance (lastDotPosition, newDotPosition);
			// The y scale grows with the gap; dots 0.48 units apart give a scale of 3.
			DashTransform.localScale = new Vector3 (1, distance / 0.16f, 1);
		}
		
		lastDotPosition = newDotPosition;
		lastPointExists = true;
	}
}
