/*
 * Tests the main menu scene by driving it through the Game base class. Each test starts scene 0
 * and fetches components with Get or Named. It then calls menu handlers, presses keys or advances
 * frames. Panel state is checked through On and Control, and logged side effects through Said.
 * PlayerPrefs and Application values are read back to confirm saved settings, quitting and level
 * loads.
 */
using UnityEngine;
using Xunit;

public class MenuTests : Game
{
	static dfControl Control(string name) => Named(name).GetComponent<dfControl>();
	/// <summary>
	/// Level objects are named by 1-based level number, while coverflow indices are 0-based, so
	/// index 3 shows the lock under "4".
	/// </summary>
	static dfLabel Lock(string level) => Named(level).transform.FindChild("lockedlable").GetComponent<dfLabel>();

	[Fact]
	public void MenuOpens()
	{
		// Presetting "off" checks that opening the menu keeps the saved audio choice instead of
		// resetting it.
		PlayerPrefs.SetString("audio1", "off");
		Scenes.Start(0);
		Assert.True(On("mainpanel") && On("play"));
		Assert.False(On("levelselect") || On("quit") || Control("missionpanel").IsVisible);
		Assert.True(Said("ad: banner") && Said("analytics: mainmenu"));
		Assert.Equal("off", PlayerPrefs.GetString("audio1"));
	}

	[Fact]
	public void PanelsAndEscape()
	{
		Scenes.Start(0);
		var menu = Get<aMainMenu>();
		menu.OnMissionClick();
		Assert.True(Control("missionpanel").IsVisible && On("levelselect") && !On("mainpanel"));
		// Escape while the mission panel is open must not bring up the quit dialog.
		Press(KeyCode.Escape);
		Assert.False(On("quit"));
		menu.OnNoClick();
		Assert.True(On("mainpanel") && !Control("missionpanel").IsVisible);
		menu.OnOptionClick();
		Assert.False(On("mainpanel"));
		menu.OnQuitClick();
		Assert.True(On("quit"));
		menu.OnNoClick();
		Press(KeyCode.Escape);
		Assert.True(On("quit") && !On("mainpanel") && Said("ad: interstitial"));
		// Clearing the captured output means the next Said sees only what the second Escape logs,
		// so a repeat interstitial would fail the test.
		output.GetStringBuilder().Clear();
		Press(KeyCode.Escape);
		Assert.False(Said("ad: interstitial"));
	}

	[Fact]
	public void YesQuits()
	{
		Scenes.Start(0);
		Get<aMainMenu>().OnYesClick();
		Assert.True(Application.quit);
	}

	[Fact]
	public void LinksOpen()
	{
		Scenes.Start(0);
		var menu = Get<aMainMenu>();
		menu.OnMoreClick();
		menu.OnRateClick();
		menu.OnShareClick();
		Assert.True(Said("developer?id=Example%20Studio"));
		Assert.True(Said("details?id=com.examplestudio.army"));
		Assert.True(Said("share: Army Shooter"));
	}

	[Fact]
	public void LevelLocksFollowUnlocked()
	{
		PlayerPrefs.SetInt("levelunlocked", 3);
		Scenes.Start(0);
		var levels = Get<dfCoverflow>();
		var play = Named("play").GetComponent<dfButton>();
		// With three levels unlocked, the coverflow starts on index 2, the last unlocked level.
		Assert.Equal(2, levels.selectedIndex);
		Frames(1);
		Assert.True(On("play") && play.IsInteractive && !Lock("3").IsVisible);
		levels.selectedIndex = 3;
		Frames(1);
		// Index 3 is level 4, past the unlocked count, so play is hidden and disabled and the lock
		// label is shown.
		Assert.True(!On("play") && !play.IsInteractive && Lock("4").IsVisible);
		Assert.Equal(Color.red, play.NormalBackgroundColor);
		// With no saved unlock count, level 1 still stays playable.
		PlayerPrefs.values.Clear();
		levels.selectedIndex = 0;
		Frames(1);
		Assert.True(On("play") && play.IsInteractive && !Lock("1").IsVisible);
	}

	[Fact]
	public void PlayStartsChosenLevel()
	{
		Scenes.Start(0);
		Get<dfCoverflow>().selectedIndex = 2;
		Get<aMainMenu>().OnClickPlay();
		Frames(2);
		// After two frames, index 2 has loaded a level that reports 12 enemies.
		Assert.Equal("Enemy : 0/12", Named("enemies").GetComponent<UnityEngine.UI.Text>().text);
		Scenes.Start(0);
		Get<dfCoverflow>().selectedIndex = 4;
		Get<mainmenugui>().OnClick(Control("play"), new dfMouseEventArgs());
		Frames(1);
		Assert.Equal(1, Application.loadedLevel);
		// Index 4 maps to level 5 while scene 1 is loaded.
		Assert.Equal(5, LevelManager.currentlevel);
	}

	[Fact]
	public void GuiClicksByName()
	{
		Scenes.Start(0);
		var gui = Get<mainmenugui>();
		gui.OnClick(Control("missionselect"), null);
		Assert.True(Control("missionpanel").IsVisible && !On("mainpanel"));
		gui.OnClick(Control("levelselectionback"), null);
		Assert.True(!Control("missionpanel").IsVisible && On("mainpanel"));
		gui.OnClick(Control("settings"), null);
		Assert.True(Control("optionpanel").IsVisible && !On("mainpanel"));
		// Forcing menustate to 1 shows that optionback resets it to 0.
		aMainMenu.menustate = 1;
		gui.OnClick(Control("optionback"), null);
		Assert.True(!Control("optionpanel").IsVisible && On("mainpanel") && aMainMenu.menustate == 0);
		gui.OnClick(Control("moregames"), null);
		gui.OnClick(Control("rateus"), null);
		Assert.True(Said("developer?id=Example%20Studio"));
		Assert.True(Said("chotu.gang.war"));
	}

	[Fact]
	public void SoundMuteAndOn()
	{
		Scenes.Start(0);
		var sound = Get<soundmute>();
		sound.audiolistenerMUTe();
		Frames(1);
		// Muting pauses the AudioListener, swaps the on and off icons and saves "off".
		Assert.True(AudioListener.pause && !sound.soundON.activeSelf && sound.soundOFf.activeSelf);
		Assert.Equal("off", PlayerPrefs.GetString("audio1"));
		sound.audiolistenerON();
		Frames(1);
		Assert.True(!AudioListener.pause && sound.soundON.activeSelf && !sound.soundOFf.activeSelf);
		Assert.Equal("on", PlayerPrefs.GetString("audio1"));
	}
}
