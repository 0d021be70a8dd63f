// Stand-in for the Unity engine's runtime services: Debug (the console), Time, Input and GUI.Button
// (what the host gives through Host), Application.LoadLevel (destroys the scene's objects and
// records the level name; scenes are not written), PlayerPrefs (kept in memory) and
// Resources.Load (files under the output's Resources folder, else assets the host registered).
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class Debug
	{
		public static void Log (object message)
		{
			Console.WriteLine (message);
		}

		public static void LogWarning (object message)
		{
			Console.WriteLine ("Warning: " + message);
		}

		public static void LogError (object message)
		{
			Console.WriteLine ("Error: " + message);
		}
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
	}

	public static class Input
	{
		internal static bool button;
		internal static bool previous;

		public static Vector3 mousePosition { get; internal set; }

		/// <summary>
		/// The button index is ignored: every index reads the single pressed state the host set,
		/// where Unity tells buttons 0, 1 and 2 apart.
		/// </summary>
		public static bool GetMouseButton (int button)
		{
			return Input.button;
		}

		public static bool GetMouseButtonDown (int button)
		{
			return Input.button && !previous;
		}

		public static bool GetMouseButtonUp (int button)
		{
			return !Input.button && previous;
		}
	}

	public static class GUI
	{
		public static bool Button (Rect position, string text)
		{
			return Host.click.HasValue && position.Contains (Host.click.Value);
		}
	}

	public static class Application
	{
		public static string loadedLevelName { get; internal set; }

		public static void LoadLevel (string name)
		{
			Host.Unload (false);
			loadedLevelName = name;
		}
	}

	public static class PlayerPrefs
	{
		private static readonly Dictionary<string, string> s_Values = new Dictionary<string, string> ();

		public static string GetString (string key, string defaultValue)
		{
			string value;
			return s_Values.TryGetValue (key, out value) ? value : defaultValue;
		}

		public static void SetString (string key, string value)
		{
			s_Values [key] = value;
		}

		public static void Save ()
		{
		}

		internal static void DeleteAll ()
		{
			s_Values.Clear ();
		}
	}

	public static class Resources
	{
		public static Object Load (string path)
		{
			string dir = Path.Combine (AppContext.BaseDirectory, "Resources", Path.GetDirectoryName (path));
			string[] files = Directory.Exists (dir) ? Directory.GetFiles (dir, Path.GetFileName (path) + ".*") : new string[0];
			if (files.Length > 0) {
				string file = files [0];
				Object asset = file.EndsWith (".txt") ? new TextAsset (File.ReadAllText (file)) : new AudioClip ();
				asset.name = Path.GetFileName (path);
				return asset;
			}
			Object registered;
			return Host.assets.TryGetValue (path, out registered) ? registered : null;
		}
	}
}
