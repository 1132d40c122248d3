using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTests : Game
{
	static string Text(string name) => Named(name).GetComponent<Text>().text;
	static bool Enabled(string generator) => Named(generator).GetComponent<enemycargeneraor>().enabled;

	[Fact]
	public void LevelStarts()
	{
		Scenes.Start(1);
		Assert.True(Get<LevelManager>().audio.isPlaying && !AudioListener.pause);
		Assert.All(Object.FindObjectsOfType<AudioSource>(), s => Assert.Equal(1, s.volume));
		Assert.False(Enabled("enemycargenerator") || Enabled("helicoptergenerator"));
		Assert.True(Said("ad: banner") && Said("analytics: level1"));
		Assert.Equal(10, Get<Slider>().value);
		LevelManager.currentlevel = 3;
		Scenes.Start(1);
		Assert.True(Enabled("enemycargenerator") && !Enabled("helicoptergenerator"));
		LevelManager.currentlevel = 5;
		PlayerPrefs.SetString("audio1", "off");
		Scenes.Start(1);
		Assert.True(Enabled("helicoptergenerator") && !Get<LevelManager>().audio.isPlaying && AudioListener.pause);
	}

	[Fact]
	public void CountersShowKillsAgainstTargets()
	{
		LevelManager.currentlevel = 5;
		Scenes.Start(1);
		LevelManager.troopskilled = 2;
		LevelManager.vehicledestroyed = 1;
		Frames(1);
		Assert.Equal("Enemy : 2/18", Text("enemies"));
		Assert.Equal("Vehicle : 1/3", Text("vehicles"));
		Assert.Equal("Helli : 0/1", Text("helicopters"));
		LevelManager.currentlevel = 10;
		Get<LevelManager>().levelcompleted();
		Frames(1);
		Assert.Equal("Enemy : 0/30", Text("enemies"));
	}

	[Fact]
	public void GatlingFiresAtItsDelay()
	{
		Scenes.Start(1);
		var troop = Get<enemyscript>();
		Input.held.Add(KeyCode.F);
		Frames(2);
		Assert.Equal(100, troop.health);
		Frames(1);
		Assert.Equal(65, troop.health);
		Assert.True(On("firingsound") && Get<ParticleSystem>().isPlaying);
		Input.held.Clear();
		Frames(1);
		Assert.False(On("firingsound") || Get<ParticleSystem>().isPlaying);
		// The fire button, at a car and then at a helicopter before the troops.
		Object.Instantiate(Named("enemycargenerator").GetComponent<enemycargeneraor>().prefab, new Vector3(0, 0, 6), new Quaternion());
		Get<LevelManager>().OnFire();
		Frames(3);
		Assert.Equal(9, Get<enemycar>().health);
		Object.Instantiate(Named("helicoptergenerator").GetComponent<enemycargeneraor>().prefab, new Vector3(0, 0, 4), new Quaternion());
		Frames(3);
		Assert.Equal(8, Get<helicopterscript>().health);
		Get<LevelManager>().onfireup();
		Frames(1);
		Assert.False(On("firingsound"));
	}

	[Fact]
	public void KillsCountOnceAndGeneratorsSpawn()
	{
		LevelManager.currentlevel = 5;
		Scenes.Start(1);
		var troop = Get<enemyscript>();
		troop.bulethit(Vector3.up, 100);
		troop.bulethit(Vector3.up, 100);
		Assert.Equal(1, LevelManager.troopskilled);
		Assert.False(troop);
		Frames(61);
		var car = Get<enemycar>();
		var helicopter = Get<helicopterscript>();
		Assert.Equal("enemycar(Clone)", car.name);
		Assert.Equal("helicopter(Clone)", helicopter.name);
		car.bulethit(Vector3.up, 10);
		car.bulethit(Vector3.up, 10);
		helicopter.bulethit(Vector3.up, 10);
		helicopter.bulethit(Vector3.up, 10);
		Assert.Equal(1, LevelManager.vehicledestroyed);
		Assert.Equal(1, LevelManager.helicopterdestroyed);
	}

	[Fact]
	public void RocketLauncherSwapsAndFires()
	{
		Scenes.Start(1);
		var level = Get<LevelManager>();
		level.OnRockeFireClick();
		Assert.True(On("rocketlauncher") && !On("gatlinggun"));
		Camera.main.transform.position = new Vector3(1, 2, 3);
		level.OnFire();
		Assert.Equal(new Vector3(1, 2, 3), Named("rocket(Clone)").transform.position);
		Assert.False(level.gun.canfire);
		level.OnRockeFireClick();
		Assert.True(!On("rocketlauncher") && On("gatlinggun"));
	}

	[Fact]
	public void HoldingFireCompletesLevel()
	{
		Scenes.Start(1);
		Input.held.Add(KeyCode.F);
		Frames(50);
		Assert.True(On("completepanel") && !On("mainpanel") && Said("ad: interstitial"));
		Assert.Equal(2, PlayerPrefs.GetInt("levelunlocked"));
		Assert.Equal(0, Time.timeScale);
	}

	[Fact]
	public void TroopsFireFailsWaitingPlayer()
	{
		Scenes.Start(1);
		var player = Get<Player>();
		player.bulethit(3);
		Frames(1);
		Assert.Equal(7, Get<Slider>().value);
		Assert.NotNull(Named("blood(Clone)"));
		Frames(200);
		Assert.True(On("failpanel") && !On("mainpanel") && Said("ad: interstitial"));
		Assert.Equal(0, Time.timeScale);
		int blood = GameObject.all.Count(g => g.name == "blood(Clone)");
		player.bulethit(1);
		Assert.Equal(blood, GameObject.all.Count(g => g.name == "blood(Clone)"));
	}

	[Fact]
	public void PauseAndResume()
	{
		Scenes.Start(1);
		var level = Get<LevelManager>();
		Press(KeyCode.Escape);
		Assert.True(On("pausepanel") && !level.audio.isPlaying && AudioListener.pause && Said("ad: interstitial"));
		Assert.Equal(0, Time.timeScale);
		output.GetStringBuilder().Clear();
		Press(KeyCode.Escape);
		Assert.False(Said("ad: interstitial"));
		level.onResumeClick();
		Assert.True(On("mainpanel") && !On("pausepanel") && level.audio.isPlaying && !AudioListener.pause);
		Assert.Equal(1, Time.timeScale);
		level.onPauseClick();
		Assert.True(On("pausepanel") && !level.audio.isPlaying);
		Assert.Equal(0, Time.timeScale);
		PlayerPrefs.SetString("audio1", "off");
		level.onResumeClick();
		Assert.False(level.audio.isPlaying);
	}

	[Fact]
	public void HomeNextAndRestart()
	{
		PlayerPrefs.SetInt("levelunlocked", 8);
		Scenes.Start(1);
		LevelManager.troopskilled = 5;
		Frames(1);
		ingameguiscript.isrocketenable = true;
		Get<LevelManager>().onNextClick();
		Frames(2);
		Assert.Equal("Enemy : 0/8", Text("enemies"));
		Assert.Equal(8, PlayerPrefs.GetInt("levelunlocked"));
		Assert.True(On("gatlinggun") && !ingameguiscript.isrocketenable);
		LevelManager.troopskilled = 3;
		ingameguiscript.isrocketenable = true;
		Get<LevelManager>().OnRestartClick();
		Frames(2);
		Assert.Equal("Enemy : 0/8", Text("enemies"));
		Assert.False(ingameguiscript.isrocketenable);
		ingameguiscript.isrocketenable = true;
		Get<LevelManager>().onHomeClick();
		Frames(2);
		Assert.Equal(0, Application.loadedLevel);
		Assert.False(ingameguiscript.isrocketenable);
	}
}
