// The game's two scenes, built in code as the engine's scene files would hold them, with no art.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
	/// <summary>Registers the scenes and loads scene `level` in place of what is loaded, then runs its first frame.</summary>
	public static void Start(int level)
	{
		Application.levels = new() { ("mainmenu", Menu), ("level", Level) };
		GameObject.all.Clear();
		Application.LoadLevel(level);
		Application.Frame();
		Application.Frame();
	}

	public static GameObject Named(string name) => GameObject.all.FirstOrDefault(g => g.name == name) ?? throw new Exception($"no {name} in the scene");

	public static T Find<T>() => GameObject.all.SelectMany(g => g.components).OfType<T>().FirstOrDefault() ?? throw new Exception($"no {typeof(T).Name} in the scene");

	static GameObject Obj(string name, GameObject parent = null, bool active = true)
	{
		var g = new GameObject(name) { activeSelf = active };
		if (parent != null)
			g.transform.parent = parent.transform;
		return g;
	}

	static T Add<T>(string name, GameObject parent = null) where T : Component, new() => Obj(name, parent).AddComponent<T>();

	/// <summary>An object kept out of the scene, for Instantiate.</summary>
	static GameObject Prefab(string name)
	{
		var g = new GameObject(name);
		GameObject.all.Remove(g);
		return g;
	}

	static void Menu()
	{
		var sound = Add<AudioSource>("buttonsound");
		var mainpanel = Obj("mainpanel");
		foreach (var name in new[] { "missionselect", "settings", "moregames", "rateus" })
			Add<dfButton>(name, mainpanel);
		var missions = Add<dfPanel>("missionpanel");
		var levels = Add<dfCoverflow>("levels", missions.gameObject);
		for (int i = 1; i <= 10; i++)
			Add<dfLabel>("lockedlable", Obj(i.ToString(), levels.gameObject));
		var play = Add<dfButton>("play", missions.gameObject);
		levels.gameObject.AddComponent<MissionScrollerEvents>().playbtn = play;
		Add<dfButton>("levelselectionback", missions.gameObject);
		var options = Add<dfPanel>("optionpanel");
		options.IsVisible = options.IsInteractive = false;
		Add<dfButton>("optionback", options.gameObject);
		var mute = Add<soundmute>("sound", options.gameObject);
		mute.soundON = Obj("on", mute.gameObject);
		mute.soundOFf = Obj("off", mute.gameObject);

		var menu = Obj("menu");
		var a = menu.AddComponent<aMainMenu>();
		a.levelindex = levels;
		a.mainpanel = mainpanel;
		a.quit = Obj("quit");
		a.levelsel = Obj("levelselect");
		a.playbutton = play.gameObject;
		a.missionselectionpanel = missions;
		a.buttonsound = sound;
		var gui = menu.AddComponent<mainmenugui>();
		gui.levelindex = levels;
		gui.optionpanel = options;
		gui.missionselectionpanel = missions;
		gui.mainpanel1 = mainpanel;
		gui.buttonsound = sound;
		menu.AddComponent<mainmenuGAscript>();
		Add<GoogleAnalytics>("analytics");
	}

	static void Level()
	{
		var m = Add<AudioSource>("levelmanager").gameObject.AddComponent<LevelManager>();
		m.mainpanel = Obj("mainpanel");
		m.pausepnel = Obj("pausepanel", null, false);
		m.completepanel = Obj("completepanel", null, false);
		m.failpanel = Obj("failpanel", null, false);
		m.totalkilled = Add<Text>("enemies", m.mainpanel);
		m.vehickil = Add<Text>("vehicles", m.mainpanel);
		m.helikill = Add<Text>("helicopters", m.mainpanel);
		m.buttonsound = Add<AudioSource>("buttonsound");
		Add<Camera>("camera");

		var gun = m.gun = Add<GUn>("gatlinggun");
		m.gatlinggun = gun.gameObject;
		gun.barrell = Obj("barrel", m.gatlinggun);
		gun.barrell.AddComponent<Rigidbody>();
		gun.firigposition = Obj("firingposition", m.gatlinggun);
		gun.firingsound = Obj("firingsound", m.gatlinggun, false);
		gun.muzzelflash = Obj("muzzleflash", m.gatlinggun);
		gun.muzzelflash.AddComponent<ParticleSystem>();
		gun.crosshair = Add<dfButton>("crosshair", m.mainpanel);
		gun.bulletline = Prefab("bulletline");
		gun.rocket = Prefab("rocket");
		gun.impact = Prefab("impact");
		gun.firingdelay = 0.1f;
		m.rocket = Add<rocketfire>("rocketlauncher");
		m.rocket.gun = gun;
		m.rocketlauncher = m.rocket.gameObject;
		m.rocketlauncher.SetActive(false);

		var player = Add<Player>("player");
		player.healthbar = Add<Slider>("healthbar", m.mainpanel);
		player.bloodsplash = new[] { Prefab("blood") };
		Obj("ingamegui").AddComponent<ingameguiscript>();
		Obj("gameplay").AddComponent<gameplayGAscript>();
		Add<GoogleAnalytics>("analytics");
		// Troops in a row before the camera, the nearest first in the gun's ray.
		for (int i = 0; i < 30; i++)
		{
			var troop = Add<enemyscript>("troop");
			troop.player = player;
			troop.gameObject.tag = "enemy";
			troop.gameObject.AddComponent<Collider>();
			troop.transform.position = new Vector3(0, 0, 10 + i);
		}
		m.enemycargenerator = Generator<enemycargeneraor>("enemycargenerator", Enemy<enemycar>("enemycar"), 6);
		m.helicoptergenerator = Generator<helicoptergenerator>("helicoptergenerator", Enemy<helicopterscript>("helicopter"), 4);
	}

	static GameObject Enemy<T>(string name) where T : Component, new()
	{
		var prefab = Prefab(name);
		prefab.AddComponent<Collider>();
		prefab.AddComponent<T>();
		prefab.AddComponent<Rigidbody>();
		return prefab;
	}

	/// <summary>A spawner, disabled, before the troops at distance z.</summary>
	static GameObject Generator<T>(string name, GameObject prefab, float z) where T : enemycargeneraor, new()
	{
		var g = Add<T>(name);
		g.prefab = prefab;
		g.enabled = false;
		g.transform.position = new Vector3(0, 0, z);
		return g.gameObject;
	}
}
