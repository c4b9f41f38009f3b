// Stand-in for the Unity engine (not rebuilt): time, screen, input, platform, PlayerPrefs, the log and
// the frame loop (Engine) that calls Awake/Start/Update/OnGUI by name as Unity does.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime = 1f / 30f;
		public static float timeSinceLevelLoad;
		public static float realtimeSinceStartup;
		public static float timeScale = 1;
	}

	public static class Screen
	{
		public static int width = 1024;
		public static int height = 768;
	}

	public static class Input
	{
		public static Vector3 mousePosition;
		internal static bool down, held;
		internal static string typed;

		public static bool GetMouseButton(int button) { return button == 0 && held; }
		public static bool GetMouseButtonDown(int button) { return button == 0 && down; }
	}

	public enum RuntimePlatform { WindowsEditor, LinuxPlayer }

	public enum SystemLanguage { Chinese, English, French }

	public static class Application
	{
		public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
		public static SystemLanguage systemLanguage = SystemLanguage.English;
		// The host builds scenes; Unity would load them from the build.
		public static Action<string> sceneBuilder;

		public static void LoadLevel(string name)
		{
			foreach (GameObject go in GameObject.live.ToArray())
				if (!go.keepOnLoad)
					go.DestroyTree();
			Time.timeSinceLevelLoad = 0;
			Debug.Log("LoadLevel " + name);
			if (sceneBuilder != null)
				sceneBuilder(name);
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Engine.Print("LOG " + message); }
	}

	public static class PlayerPrefs
	{
		public static string path = Path.Combine(Path.GetTempPath(), "game-playerprefs.txt");
		static Dictionary<string, string> values;

		static Dictionary<string, string> Values
		{
			get
			{
				if (values == null)
				{
					values = new Dictionary<string, string>();
					if (File.Exists(path))
						foreach (string line in File.ReadAllLines(path))
						{
							int eq = line.IndexOf('=');
							if (eq > 0)
								values[Uri.UnescapeDataString(line.Substring(0, eq))] = Uri.UnescapeDataString(line.Substring(eq + 1));
						}
				}
				return values;
			}
		}

		// Forgets what is held in memory, so the next read comes from the file at path.
		public static void Reload() { values = null; }

		public static string GetString(string key, string def) { string v; return Values.TryGetValue(key, out v) ? v : def; }
		public static void SetString(string key, string value) { Values[key] = value; }
		public static void SetInt(string key, int value) { Values[key] = value.ToString(); }

		public static void Save()
		{
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, string> kv in Values)
				lines.Add(Uri.EscapeDataString(kv.Key) + "=" + Uri.EscapeDataString(kv.Value));
			File.WriteAllLines(path, lines);
		}
	}

	/// <summary>The frame loop Unity runs; the host and the tests step it.</summary>
	public static class Engine
	{
		public static List<string> log = new List<string>();
		public static bool echo = true;
		public static event Action beforeFrame;
		static Dictionary<string, MethodInfo> messages = new Dictionary<string, MethodInfo>();

		public static void Print(string line)
		{
			log.Add(line);
			if (echo)
				Console.WriteLine(line);
		}

		// A press at a screen point on the next frame; it is released after that frame.
		public static void Press(Vector3 screen)
		{
			Input.mousePosition = screen;
			Input.down = true;
			Input.held = true;
		}

		// The mouse held down and moved to a screen point on the next frame.
		public static void Hold(Vector3 screen)
		{
			Input.mousePosition = screen;
			Input.held = true;
		}

		// Text typed into the focused (or pressed) text field on the next frame.
		public static void TypeText(string text) { Input.typed = text; }

		public static void Frame()
		{
			if (beforeFrame != null)
				beforeFrame();
			List<Behaviour> all = new List<Behaviour>();
			foreach (GameObject go in GameObject.live.ToArray())
				foreach (Component c in go.components.ToArray())
					if (c is MonoBehaviour)
						all.Add((Behaviour)c);
			foreach (Behaviour b in all)
				if (!b.awoken && !b.destroyed)
				{
					b.awoken = true;
					Call(b, "Awake");
				}
			foreach (Behaviour b in all)
				if (!b.started && b.enabled && !b.destroyed)
				{
					b.started = true;
					Call(b, "Start");
				}
			foreach (Behaviour b in all)
				if (b.enabled && !b.destroyed)
					Call(b, "Update");
			GUI.BeginFrame();
			foreach (Behaviour b in all)
				if (b.enabled && !b.destroyed)
				{
					GUI.BeginBehaviour();
					Call(b, "OnGUI");
				}
			GUI.EndFrame();
			Input.down = false;
			Input.held = false;
			Input.typed = null;
			Time.timeSinceLevelLoad += Time.deltaTime;
			Time.realtimeSinceStartup += Time.deltaTime;
		}

		static void Call(Behaviour b, string message)
		{
			string key = b.GetType().FullName + "." + message;
			MethodInfo m;
			if (!messages.TryGetValue(key, out m))
			{
				for (Type t = b.GetType(); t != null && m == null; t = t.BaseType)
					m = t.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				messages[key] = m;
			}
			if (m == null)
				return;
			try
			{
				m.Invoke(b, null);
			}
			catch (TargetInvocationException e)
			{
				// Unity logs the exception and goes on with the next script.
				Exception inner = e.InnerException;
				Print("EXCEPTION " + inner.GetType().Name + ": " + inner.Message + " in " + b.GetType().Name + "." + message);
			}
		}
	}
}
