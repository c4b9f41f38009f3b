// The start: does Unity's part and no more. It builds the scene named on the command line, runs
// frames, applies the clicks (GUI coordinates) and typed text given, each on its own frame, prints
// every RPC and log line as it happens and, after the last frame, the trace of what it drew.
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

public static class Program
{
	static float[] Numbers(string s)
	{
		List<float> n = new List<float>();
		foreach (string part in s.Split(',', 'x'))
			n.Add(float.Parse(part, CultureInfo.InvariantCulture));
		return n.ToArray();
	}

	public static int Main(string[] args)
	{
		if (args.Length == 0 || Array.IndexOf(Scenes.Names, args[0]) < 0)
		{
			Console.WriteLine("usage: Host SCENE [--lang French] [--screen WxH] [--set FIELD=JSON]... [--click X,Y] [--type TEXT] [--drag X1,Y1,X2,Y2] [--wait FRAMES]... [--frames N]");
			Console.WriteLine("scenes: " + string.Join(", ", Scenes.Names));
			return 2;
		}
		List<string> sets = new List<string>();
		int frames = 2;
		for (int i = 1; i + 1 < args.Length; i += 2)
		{
			if (args[i] == "--lang")
				Application.systemLanguage = (SystemLanguage)Enum.Parse(typeof(SystemLanguage), args[i + 1]);
			else if (args[i] == "--screen")
			{
				float[] size = Numbers(args[i + 1]);
				Screen.width = (int)size[0];
				Screen.height = (int)size[1];
			}
			else if (args[i] == "--set")
				sets.Add(args[i + 1]);
			else if (args[i] == "--frames")
				frames = int.Parse(args[i + 1]);
		}
		Scenes.Start(args[0], sets.ToArray());
		Engine.Frame();
		Engine.Frame();
		for (int i = 1; i + 1 < args.Length; i += 2)
		{
			string value = args[i + 1];
			switch (args[i])
			{
				case "--click":
					float[] p = Numbers(value);
					Console.WriteLine("-- click " + p[0] + "," + p[1]);
					Scenes.Click(p[0], p[1]);
					Engine.Frame();
					break;
				case "--type":
					Console.WriteLine("-- type \"" + value + "\"");
					Engine.TypeText(value);
					Engine.Frame();
					break;
				case "--drag":
					float[] d = Numbers(value);
					Console.WriteLine("-- drag " + value);
					Scenes.Click(d[0], d[1]);
					Engine.Frame();
					for (int step = 1; step <= 5; step++)
					{
						Scenes.Hold(d[0] + (d[2] - d[0]) * step / 5, d[1] + (d[3] - d[1]) * step / 5);
						Engine.Frame();
					}
					break;
				case "--wait":
					for (int n = int.Parse(value); n > 0; n--)
						Engine.Frame();
					break;
			}
		}
		for (int n = 0; n < frames; n++)
			Engine.Frame();
		Console.WriteLine("== last frame drew:");
		foreach (string line in GUI.trace)
			Console.WriteLine(line);
		return 0;
	}
}
