/*
 * Runs one level. Start sets audio and the clock, and turns on the car and helicopter spawners
 * according to the level number. Each frame, Update compares the static kill counters with the
 * target tables for the level, then shows the complete panel or the fail panel and freezes time.
 * The counters, currentlevel and faildone are public statics, so they survive scene reloads and
 * other scripts can change them. Player sets faildone, and the next Update turns it into a
 * failure. The button handlers swap panels, set Time.timeScale and send the fire button to either
 * the rocket or the gun.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelManager : MonoBehaviour 
{
	public GUn gun;
	public rocketfire rocket;
	public GameObject gatlinggun;
	public GameObject rocketlauncher;
	public GameObject fighter;
	public GameObject pausepnel;
	public GameObject mainpanel;
	public GameObject completepanel;
	public GameObject failpanel;
	public static bool checkgui;
	public static float volumelevel = 1;
	public GameObject helicoptergenerator;
	public GameObject enemycargenerator;
	public Text totalkilled;
	public Text vehickil;
	public Text helikill;
	public AudioSource buttonsound;

	public static bool faildone=false;
	public static float sensitivity = 1;
	public static int currentlevel = 1;
	
	// custom level parameters
	public static int troopskilled=0;
	public static int vehicledestroyed=0;
	public static int helicopterdestroyed=0;
	/// <summary>
	/// Targets are read at index currentlevel-1, and the ten entries cover levels 1 to 10. For
	/// example, level 3 needs 12 troops, 1 vehicle and 0 helicopters.
	/// </summary>
	public static int[] trooptolevelpass = {5,8,12,15,18,18,20,25,30,30};
	public static int[] vehicletolevelpass = {0,0,1,2,3,4,5,5,5,5};
	public static int[] helicoptertolevelpass = {0,0,0,0,1,1,1,2,3,4};
	/// <summary>
	/// Counts scaled seconds after gameover is set. Start resets it.
	/// </summary>
	static float gameovertime = 0.0f;
	static bool gameover;


	void Start()
	{
		checkgui = true;
		PlayerPrefs.SetString("bloodcheck","ShowGUI");
		if(checkgui == false)
		{
			audio.Stop();
			AudioListener.pause = true;
			audio.volume = 0;
		}
		// When the audio1 preference is "off", this source is muted and the listener is paused.
		// Any other value, including an unset one, plays the music.
		if(PlayerPrefs.GetString("audio1")=="off")
		{
			audio.Stop();
			AudioListener.pause = true;
			audio.volume = 0;
		}
		else
		{
			audio.Play ();
			AudioListener.pause = false;
			audio.volume = 1;
		}
		Time.timeScale=1;
		gameovertime = 0.0f;
		gameover = false;
		Time.timeScale = 1;
		resetvalues();
		// Helicopters start spawning at level 5 and cars at level 3, the first levels whose
		// targets need them.
		if(currentlevel>=5)
		{
			helicoptergenerator.GetComponent<helicoptergenerator>().enabled = true;
		}
		if(currentlevel>=3)
		{
			enemycargenerator.GetComponent<enemycargeneraor>().enabled = true;
		}
		// Applies volumelevel to the AudioSources found at this point. Sources created later keep
		// their own volume.
		AudioSource[] sources = GameObject.FindObjectsOfType<AudioSource>();
		foreach(AudioSource _source in sources)
		{
			_source.volume = volumelevel;
		}
		AdsManager.SharedObject().ShowBanner ();
	}
	
	public void levelcompleted()
	{
		audio.Stop();
		audio.volume = 0;
		AudioListener.pause = true;
		checkgui = false;
		PlayerPrefs.SetString("bloodcheck","DontShowGUI");

		mainpanel.SetActive(false);
		pausepnel.SetActive(false);
		completepanel.SetActive(true);
		failpanel.SetActive(false);

		// Incremented, up to the last level, before saving so "levelunlocked" stores the next level
		// unless a later one is saved. Counters are zeroed only after that.
		if(currentlevel<trooptolevelpass.Length)
			currentlevel++;
		PlayerPrefs.SetInt("levelunlocked",Mathf.Max(currentlevel,PlayerPrefs.GetInt("levelunlocked")));
		resetvalues();
		AdsManager.SharedObject().ShowAdmobInterstitial();
		Time.timeScale=0;
	}
	
	public void levelfailed()
	{
		levelfailedshowpanel();
	}
	
	public static void resetvalues()
	{
		// Called from Start, levelcompleted and levelfailedshowpanel.
		helicopterdestroyed = vehicledestroyed = troopskilled= 0;
	}
	
	public static void setpanelsetting(dfPanel obj , bool value)
	{
		obj.ZOrder=10;
		obj.IsVisible=obj.IsInteractive=value;
	}
	
	public void checkstatus()
	{
		// Runs every frame. After a pass the counters are zero, so this does not fire again.
		if(troopskilled>=trooptolevelpass[currentlevel-1] && vehicledestroyed>=vehicletolevelpass[currentlevel-1] && helicopterdestroyed>=helicoptertolevelpass[currentlevel-1])
		{
			levelcompleted();
			gameover = true;
		}

	}
	public void levelfailedshowpanel()
	{
		mainpanel.SetActive(false);
		pausepnel.SetActive(false);
		completepanel.SetActive(false);
		failpanel.SetActive(true);
		gameover = true;
		resetvalues();
	}
	
	void Update () 
	{
		if(checkgui == false)
		{
				audio.Stop();
				AudioListener.pause = true;
				audio.volume = 0;
		}
		if(PlayerPrefs.GetString("audio1")=="off")
		{
			audio.Stop();
			audio.volume = 0;
			AudioListener.pause = true;
		}
		// Escape works only while checkgui is true. After a pause, a completion or a failure it is
		// ignored until onResumeClick sets checkgui again.
		if(Input.GetKeyDown(KeyCode.Escape) && checkgui)
		{
			buttonsound.Play();
			audio.Stop();
			audio.volume=0;
			AudioListener.pause=true;
			checkgui = false;
			PlayerPrefs.SetString("bloodcheck","DontShowGUI");
			Time.timeScale = 0;
				mainpanel.SetActive(false);
				pausepnel.SetActive(true);
				completepanel.SetActive(false);
				failpanel.SetActive(false);
			AdsManager.SharedObject().ShowAdmobInterstitial();
		}
		checkstatus();
		// Player sets faildone when health drops to zero. Clearing it here makes the fail sequence
		// run once for each time it is set.
		if(faildone)
		{
			audio.Stop();
			audio.volume = 0;
			AudioListener.pause = true;
			checkgui = false;
			PlayerPrefs.SetString("bloodcheck","DontShowGUI");
			levelfailed();
			AdsManager.SharedObject().ShowAdmobInterstitial();
			faildone = false;
			Time.timeScale=0;
		}
		// At level 3 with three troops killed, this shows "Enemy : 3/12".
		totalkilled.text = "Enemy : "+troopskilled.ToString()+"/"+trooptolevelpass[currentlevel-1].ToString();
		vehickil.text = "Vehicle : "+vehicledestroyed.ToString()+"/"+vehicletolevelpass[currentlevel-1].ToString();
		helikill.text = "Helli : "+helicopterdestroyed.ToString()+"/"+helicoptertolevelpass[currentlevel-1].ToString();

		// gameovertime counts scaled time, which does not grow while timeScale is 0. This keeps the
		// game frozen once a second has passed after it ends.
		if(gameover)
		{
			gameovertime += Time.deltaTime;
			if(gameovertime > 1.0F)
			{
				Time.timeScale = 0;
			}
		}
	}
	public void onPauseClick()
	{
		audio.Stop();
		audio.volume = 0;
		AudioListener.pause = true;
		checkgui = false;
		PlayerPrefs.SetString("bloodcheck","DontShowGUI");
		buttonsound.Play();
		Time.timeScale = 0;
		mainpanel.SetActive(false);
		pausepnel.SetActive(true);
		completepanel.SetActive(false);
		failpanel.SetActive(false);
		AdsManager.SharedObject().ShowAdmobInterstitial();
	}
	public void onResumeClick()
	{
		// Music comes back only when audio1 is not "off".
		if(PlayerPrefs.GetString("audio1")!="off")
		{
			audio.Play ();
			AudioListener.pause = false;
			audio.volume = 1;
		}
		buttonsound.Play();
		checkgui = true;
		PlayerPrefs.SetString("bloodcheck","ShowGUI");
		Time.timeScale = 1;
		mainpanel.SetActive(true);
		pausepnel.SetActive(false);
		completepanel.SetActive(false);
		failpanel.SetActive(false);
	}
	
	public void onHomeClick()
	{
		buttonsound.Play();
		Time.timeScale = 1;
		// isrocketenable is static and would otherwise carry rocket mode into the next scene.
		ingameguiscript.isrocketenable = false;
		Application.LoadLevel("mainmenu");
		AdsManager.SharedObject().ShowAdmobInterstitial();
	}
	public void onNextClick()
	{
		buttonsound.Play();
		Time.timeScale = 1;
		ingameguiscript.isrocketenable = false;
		// currentlevel was already raised by levelcompleted, unless it was the last. Statics survive
		// the reload, so the reloaded scene uses the next level's targets.
		PlayerPrefs.SetInt("levelunlocked",Mathf.Max(currentlevel,PlayerPrefs.GetInt("levelunlocked")));
		Application.LoadLevel(Application.loadedLevel);
	}
	
	public void OnRestartClick()
	{
		buttonsound.Play();
		Time.timeScale = 1;
		// Only the counters are cleared. currentlevel stays the same, so the same level reloads.
		helicopterdestroyed = vehicledestroyed = troopskilled= 0;
		ingameguiscript.isrocketenable = false;
		Application.LoadLevel(Application.loadedLevel);
	}
	public void OnRockeFireClick()
	{
		// Switches between the two weapons, turning one object on and the other off.
		if(ingameguiscript.isrocketenable)
		{
			gatlinggun.SetActive(true);
			rocketlauncher.SetActive(false);
			ingameguiscript.isrocketenable = false;
		}
		else
		{
			ingameguiscript.isrocketenable = true;
			rocketlauncher.SetActive(true);
			gatlinggun.SetActive(false);
		}
	}
	public void OnFire()
	{
		// In rocket mode, each press fires one rocket. In gun mode, the gun keeps firing until
		// onfireup clears canfire.
		if(ingameguiscript.isrocketenable)
		{
			rocket.firerocket();
		}
		else
		{
			gun.canfire = true;
		}
	}
	public void onfireup()
	{
		gun.canfire = false;
	}
}
