// The start: plays the engine's part for the game. It loads the menu, then takes commands from
// standard input, one a line, until the input ends or the game quits (README lists them).
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

Scenes.Start(0);
string line;
while (!Application.quit && (line = Console.ReadLine()) != null)
{
	var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
	try
	{
		switch (words.FirstOrDefault())
		{
			case null:
				break;
			case "frames":
				for (int i = int.Parse(words[1]); i > 0; i--)
					Application.Frame();
				break;
			case "press":
			case "hold":
				var key = Enum.Parse<KeyCode>(words[1]);
				Input.held.Add(key);
				Input.down.Add(key);
				if (words[0] == "hold")
					break;
				Application.Frame();
				Input.held.Remove(key);
				break;
			case "release":
				Input.held.Remove(Enum.Parse<KeyCode>(words[1]));
				break;
			case "click":
				Click(words[1].Split('.'), words.ElementAtOrDefault(2));
				Application.Frame();
				break;
			case "select":
				Scenes.Find<dfCoverflow>().selectedIndex = int.Parse(words[1]);
				Application.Frame();
				break;
			case "show":
				Show();
				break;
			default:
				Console.WriteLine("unknown command: " + line);
				break;
		}
	}
	catch (Exception e)
	{
		Console.WriteLine($"{line}: {(e.InnerException ?? e).Message}");
	}
}

// Calls a public method of the scene's component of that type, as a button bound to it does.
static void Click(string[] name, string control)
{
	var script = GameObject.all.SelectMany(g => g.components).FirstOrDefault(c => c.GetType().Name == name[0])
		?? throw new Exception($"no {name[0]} in the scene");
	var method = script.GetType().GetMethod(name.Last()) ?? throw new Exception($"{name[0]} has no {name.Last()}");
	var args = method.GetParameters().Length == 0 ? null : new object[] { Scenes.Named(control ?? "").GetComponent<dfControl>(), new dfMouseEventArgs() };
	method.Invoke(script, args);
}

static void Show()
{
	foreach (var g in GameObject.all)
	{
		var text = $"{g.name}: {(g.activeInHierarchy ? "active" : "inactive")}";
		foreach (var c in g.components)
			text += c switch
			{
				Text t => $", text \"{t.text}\"",
				Slider s => $", value {s.value}",
				dfControl d => $", visible {d.IsVisible}, interactive {d.IsInteractive}",
				dfCoverflow f => $", selected {f.selectedIndex}",
				AudioSource a => $", playing {a.isPlaying}, volume {a.volume}",
				ParticleSystem p => $", playing {p.isPlaying}",
				_ => "",
			};
		Console.WriteLine(text);
	}
	Console.WriteLine($"level {LevelManager.currentlevel}, timeScale {Time.timeScale}, pause {AudioListener.pause}");
	Console.WriteLine("prefs: " + string.Join(", ", PlayerPrefs.values.Select(p => $"{p.Key}={p.Value}")));
}
