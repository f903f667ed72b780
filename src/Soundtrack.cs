/*
 * Keeps the first Soundtrack object alive across scene loads; any later copy destroys itself in
 * Awake.
 */
using UnityEngine;

public class Soundtrack : MonoBehaviour {
	
	public static Soundtrack Instance
	{
		get { return instance; }
	}

	private static Soundtrack instance = null;
	
	void Awake()
	{

		if (instance != null && instance != this) 
		{
			Destroy(gameObject);
			return;
		} 
		
		else 
		{
			instance = this;
		}
		
		DontDestroyOnLoad(gameObject);
	}
}
