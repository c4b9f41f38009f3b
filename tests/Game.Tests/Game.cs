using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Starts a scene as the host does, on a private PlayerPrefs file, and reads what the frames printed.
public static class Game
{
	static string prefs = Path.GetTempFileName();

	public static void Start(string scene, params string[] sets)
	{
		Engine.echo = false;
		Screen.width = 1024;
		Screen.height = 768;
		PlayerPrefs.path = prefs;
		File.WriteAllText(PlayerPrefs.path, string.Empty);
		PlayerPrefs.Reload();
		Scenes.Start(scene, sets);
		Frames(3);
	}

	public static void Frames(int n)
	{
		for (int i = 0; i < n; i++)
			Engine.Frame();
	}

	public static void Click(float x, float y)
	{
		Scenes.Click(x, y);
		Engine.Frame();
	}

	public static void Type(string text)
	{
		Engine.TypeText(text);
		Engine.Frame();
	}

	// Press, move in five steps while held, then release.
	public static void Drag(float x1, float y1, float x2, float y2)
	{
		Click(x1, y1);
		for (int step = 1; step <= 5; step++)
		{
			Scenes.Hold(x1 + (x2 - x1) * step / 5, y1 + (y2 - y1) * step / 5);
			Engine.Frame();
		}
		Engine.Frame();
	}

	public static List<string> Rpcs(string name) { return Engine.log.Where(l => l.StartsWith("RPC " + name + "(")).ToList(); }

	public static string Drawn(string kind, string text) { return GUI.trace.FirstOrDefault(l => l.StartsWith(kind + " ") && l.EndsWith(text.Replace("\n", "\\n"))); }

	public static bool Shows(string text) { return GUI.trace.Any(l => l.Contains(text.Replace("\n", "\\n"))); }

	// Taps the centre of the first control of a kind ending with text, then draws one more frame.
	public static void ClickOn(string kind, string text)
	{
		string line = Drawn(kind, text);
		Assert.True(line != null, kind + " " + text + " is not drawn");
		string[] r = line.Substring(line.IndexOf('[') + 1, line.IndexOf(']') - line.IndexOf('[') - 1).Split(',');
		Click(float.Parse(r[0]) + float.Parse(r[2]) / 2, float.Parse(r[1]) + float.Parse(r[3]) / 2);
		Engine.Frame();
	}
}
