/*
 * On the level-select coverflow, starts at the highest unlocked level. Each frame, it compares the
 * zero-based selection with the levelunlocked preference (default 1) to toggle the lock label and
 * the play button.
 */
using UnityEngine;


public class MissionScrollerEvents : MonoBehaviour 
{

	public dfButton playbtn;
	public dfLabel locklable;
	void Start () 
	{
		gameObject.GetComponent<dfCoverflow>().selectedIndex = PlayerPrefs.GetInt("levelunlocked",1)-1;
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Index 0 is level 1, so when levelunlocked is 3, indices 0 to 2 can be played.
		if(GetComponent<dfCoverflow>().selectedIndex < PlayerPrefs.GetInt("levelunlocked",1))
		{
			transform.FindChild((gameObject.GetComponent<dfCoverflow>().selectedIndex+1).ToString()).transform.FindChild("lockedlable").GetComponent<dfLabel>().IsVisible= false;
			playbtn.IsInteractive = true;
			playbtn.Opacity = 1;
			playbtn.NormalBackgroundColor = Color.white;
		}
		else
		{
			transform.FindChild((gameObject.GetComponent<dfCoverflow>().selectedIndex+1).ToString()).transform.FindChild("lockedlable").GetComponent<dfLabel>().IsVisible= true;
			playbtn.IsInteractive = false;
			playbtn.NormalBackgroundColor = Color.red;
		}
	}
}
