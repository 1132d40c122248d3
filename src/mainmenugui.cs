/*
 * Routes clicks from the UI library's controls by matching the control's name against fixed
 * strings, after playing a click sound. A matching name toggles mainpanel1 against the option or
 * mission-selection panel, loads scene 1 with a 1-based level, or opens a store page. The back
 * actions reset aMainMenu.menustate to 0 so that class's Escape handling works again.
 */
using UnityEngine;

public class mainmenugui : MonoBehaviour {
	public dfCoverflow levelindex;
	public dfPanel optionpanel;
	public dfPanel missionselectionpanel;
	public GameObject mainpanel1;
	public AudioSource buttonsound;
	void Start ()
	{
	}
	
	public void  OnClick(dfControl control, dfMouseEventArgs mouseEvent){
		buttonsound.Play ();
		// The names are tested with separate ifs rather than else-if, and a name that matches none
		// of them only plays the sound.
		if(control.name=="play")
		{
			LevelManager.currentlevel = levelindex.selectedIndex+1;
			Application.LoadLevel(1);
		}

		if(control.name=="missionselect")
		{
			mainpanel1.SetActive(false);
			panelsetting(missionselectionpanel,true);
		}
		if(control.name=="optionback")
		{
			mainpanel1.SetActive(true);
			panelsetting(optionpanel,false);
			// Going back to the main panel resets menustate so Escape can open the quit panel again.
			aMainMenu.menustate = 0;
		}
		if(control.name=="settings")
		{
			mainpanel1.SetActive(false);
			panelsetting(optionpanel,true);
		}
		if(control.name=="levelselectionback")
		{	panelsetting(missionselectionpanel,false);
			mainpanel1.SetActive(true);
			aMainMenu.menustate = 0;
		}
		if(control.name=="moregames")
		{
			Application.OpenURL("https://play.google.com/store/apps/developer?id=Example%20Studio&hl=en");
		}
		if(control.name=="rateus")
		{
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.examplestudio.chotu.gang.war.free.latest2016");
		}
	}
	void panelsetting(dfPanel panel,bool value)
	{
		panel.ZOrder=10;
		panel.IsVisible=panel.IsInteractive=value;
	}
}   
