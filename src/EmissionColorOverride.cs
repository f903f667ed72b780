/*
 * Once at start, writes the Inspector's HDR colour into this sprite material's _EmissionColor
 * property.
 */
using UnityEngine;

public class EmissionColorOverride : MonoBehaviour
{
	[ColorUsage(false,true,0f,4f,0.125f,3f)]
	public Color EmissionColorReplacement;

	// Use this for initialization
	void Start ()
	{
		GetComponent<SpriteRenderer> ().material.SetVector ("_EmissionColor", EmissionColorReplacement);}

}
