using UnityEngine;

public class mainmenuGAscript : MonoBehaviour {

	// Use this for initialization
	void Start ()
	{
		if (GoogleAnalytics.instance)
		{
			// Logged only when an analytics instance exists.
			GoogleAnalytics.instance.LogScreen("mainmenu");
		}
	}
}
