using UnityEngine;

public class ingameguiscript : MonoBehaviour 
{

	/// <summary>
	/// Shared weapon choice. It is reset to false on home, next and restart, so each scene starts
	/// with the gatling gun.
	/// </summary>
	public static bool isrocketenable;

	public dfLabel jetcountlable;
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
	}
}
