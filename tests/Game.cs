using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine's state is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts with the engine's and the game's statics as a new run has them.</summary>
public abstract class Game
{
	protected StringWriter output = new StringWriter();

	protected Game()
	{
		Console.SetOut(output);
		PlayerPrefs.values.Clear();
		Input.held.Clear();
		Application.quit = false;
		LevelManager.currentlevel = 1;
		LevelManager.faildone = false;
		ingameguiscript.isrocketenable = false;
	}

	protected static T Get<T>() => Scenes.Find<T>();
	protected static GameObject Named(string name) => Scenes.Named(name);
	protected static bool On(string name) => Scenes.Named(name).activeSelf;
	protected bool Said(string text) => output.ToString().Contains(text);

	protected static void Frames(int count)
	{
		while (count-- > 0)
			Application.Frame();
	}

	protected static void Press(KeyCode key)
	{
		Input.held.Add(key);
		Input.down.Add(key);
		Application.Frame();
		Input.held.Remove(key);
	}
}
