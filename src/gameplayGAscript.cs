using UnityEngine;

public class gameplayGAscript : MonoBehaviour {

	// Use this for initialization
	void Start ()
	{
		if (GoogleAnalytics.instance)
		{
			// Logs "level1" whatever currentlevel is.
			GoogleAnalytics.instance.LogScreen("level1");
		}
	}
}
