/*
 * Keeps the mute setting in the PlayerPrefs key "audio1" and mirrors it onto AudioListener.pause,
 * the static checkaudio flag and the on and off icons. Start and Update both reread the key, so a
 * value written by the two handlers, or anywhere else, takes effect within a frame. Any value
 * other than "off", including a missing key, counts as on.
 */
using UnityEngine;

public class soundmute : MonoBehaviour {
	
	public GameObject soundON;
	public GameObject soundOFf;
	public static string audio1 = "on";
	public static string audio2 = "on";
	public static bool on_off = true;
	public static  bool checkaudio;
	
	void Start()
	{audio2 = PlayerPrefs.GetString("audio1");
		if(audio2== "off")
		{
			AudioListener.pause = true;
			checkaudio = true;
			soundON.SetActive(false);
			soundOFf.SetActive(true);
			print ("off");
		}
		else
		{
			AudioListener.pause = false;
			 soundON.SetActive (true);
			checkaudio = false;
			soundOFf.SetActive(false);
		}

	}

	void Update()
	{audio2 = PlayerPrefs.GetString("audio1");
		if(audio2== "off")
		{
			AudioListener.pause = true;
			checkaudio = true;
			soundON.SetActive(false);
			soundOFf.SetActive(true);
			print ("off");
		}
		else
		{
			AudioListener.pause = false;
			soundON.SetActive (true);
			checkaudio = false;
			soundOFf.SetActive(false);
		}
	}
	//Turn off audio
	public void audiolistenerMUTe(){
		
		AudioListener.pause = true;
		soundON.SetActive(false);
		soundOFf.SetActive(true);
		// Because Update rereads this key every frame, the stored string rather than the pause
		// call above decides the lasting state.
		PlayerPrefs.SetString("audio1","off");
		
		checkaudio = true;
		
		
	}
	//Turn on audio
	public void audiolistenerON(){
		
		AudioListener.pause = false;
		soundON.SetActive (true);
		soundOFf.SetActive(false);
		PlayerPrefs.SetString("audio1","on");
		checkaudio = false;
	}
}
