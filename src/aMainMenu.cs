/*
 * Drives a main menu by switching between the main, level-selection, mission-selection and quit
 * panels, with the static menustate shared across classes to gate Escape. Each frame, Update
 * enables the play button only for coverflow entries the player has unlocked. Each button handler
 * plays a click sound, shows one set of panels and records menustate. Choosing play stores a
 * 1-based level number and loads scene 1.
 */
using UnityEngine;

/// <summary>
/// menustate is 0 only while the main panel is up, and only then can Escape open the quit panel.
/// </summary>
public class aMainMenu : MonoBehaviour {
	public dfCoverflow levelindex;
	
	public GameObject mainpanel;
	
	public GameObject quit;
	
	public GameObject levelsel;
	public GameObject playbutton;
	
	public dfPanel missionselectionpanel;
	public AudioSource buttonsound;
	public static int menustate=0;
	// Use this for initialization
	void Start () {


				AdsManager.SharedObject().ShowBanner();
				// menustate is static and survives scene loads, so it is reset on every menu start.
				menustate =0;
				mainpanel.SetActive(true);
				
				levelsel.SetActive(false);
			panelsetting(missionselectionpanel,false);
				quit.SetActive(false);
				playbutton.SetActive(true);
	}
	
	// Update is called once per frame
	void Update () {
		print ("unlockedindexxx" + levelindex.selectedIndex);
		// Example: with levelunlocked at 3, indices 0 to 2 enable play and index 3 hides it. Index
		// 0 stays playable even when the key is missing, because GetInt then returns 0.
		if(levelindex.selectedIndex==0)
		{
			playbutton.SetActive(true);
		}
		else if(PlayerPrefs.GetInt("levelunlocked")>levelindex.selectedIndex)
		{
			playbutton.SetActive(true);
		}
		else
		{
			playbutton.SetActive(false);
		}
				// Escape shows the quit panel and sets menustate to 1, so further Escape presses
				// do nothing until OnNoClick restores state 0.
				if (Input.GetKeyDown (KeyCode.Escape) && menustate == 0) {

						buttonsound.Play ();
						mainpanel.SetActive (false);
			panelsetting(missionselectionpanel,false);
						levelsel.SetActive (false);
						quit.SetActive (true);
						menustate = 1;
						
						AdsManager.SharedObject().ShowAdmobInterstitial();
				}
	


	}
	public void OnClickPlay()
	{buttonsound.Play ();

		// The coverflow index is 0-based while currentlevel is 1-based, so the first entry becomes
		// level 1.
		LevelManager.currentlevel = levelindex.selectedIndex + 1;
				Application.LoadLevel (1);
		menustate =1;
	}
	public void OnOptionClick(){
		buttonsound.Play ();
		mainpanel.SetActive(false);
		panelsetting(missionselectionpanel,false);
		levelsel.SetActive(false);
		quit.SetActive(false);
		menustate =1;
	}
	public void OnMissionClick(){
		buttonsound.Play ();
		mainpanel.SetActive(false);
		panelsetting(missionselectionpanel,true);
		levelsel.SetActive(true);
		quit.SetActive(false);
		menustate =1;
	}
	/// <summary>
	/// Unlike the other handlers, this one leaves menustate as it was.
	/// </summary>
	public void OnQuitClick(){
		buttonsound.Play ();
		mainpanel.SetActive(false);
		panelsetting(missionselectionpanel,false);
		levelsel.SetActive(false);
		quit.SetActive(true);
	}
	/// <summary>
	/// Restores the main panel and sets menustate to 0, which lets Escape open the quit panel
	/// again.
	/// </summary>
	public void OnNoClick(){
		buttonsound.Play ();
		mainpanel.SetActive(true);
		panelsetting(missionselectionpanel,false);
		levelsel.SetActive(false);
		quit.SetActive(false);
		menustate =0;
	}
	public void OnYesClick()
	{	buttonsound.Play ();
		Application.Quit();
	}
	public void OnMoreClick(){
		buttonsound.Play ();
		Application.OpenURL("https://play.google.com/store/apps/developer?id=Example%20Studio&hl=en");
	}
	public void OnRateClick(){
		buttonsound.Play ();
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.examplestudio.army.shooter.sniper.gangs.latest");

	}
	public void OnShareClick(){
		buttonsound.Play ();
		SocialNetworks.ShareURL("Army Shooter Vs Sniper Gang","https://play.google.com/store/apps/details?id=com.examplestudio.army.shooter.sniper.gangs.latest");

	}
	/// <summary>
	/// ZOrder is set to 10 whether the panel is shown or hidden, and interactivity follows
	/// visibility so that a hidden panel takes no input.
	/// </summary>
	void panelsetting(dfPanel panel,bool value)
	{
		panel.ZOrder=10;
		panel.IsVisible=panel.IsInteractive=value;
	}
}
