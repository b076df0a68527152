// Stand-in for Unity's engine API (UnityEngine): the application, time, input, screen, saved settings
// and log. Written here from the scripts' calls; it is not Unity's code. The player program (example/)
// feeds what a device would: screen size, input, time, platform and reachability.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Application
	{
		public static string loadedLevelName = "";
		public static string levelToLoad;
		public static bool hasQuit;
		public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
		public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		public static int targetFrameRate = -1;

		// The level is loaded by the player loop at the end of this frame.
		public static void LoadLevel(string name) { levelToLoad = name; }

		public static bool isLoadingLevel { get { return levelToLoad != null; } }

		// There is no browser here: the address is written out instead.
		public static void OpenURL(string url) { Console.WriteLine("open " + url); }

		public static void Quit()
		{
			Console.WriteLine("quit");
			hasQuit = true;
		}
	}

	// Scaled time: a timeScale of 0 holds both time and deltaTime.
	public static class Time
	{
		public static float time;
		public static float deltaTime;
		public static float timeScale = 1f;
	}

	public static class Input
	{
		public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		// This frame's left click in GUI coordinates (origin top-left), or null.
		public static Vector2? click;
		public static Touch[] touches = new Touch[0];
		public static Vector3 acceleration;

		public static float GetAxis(string axisName)
		{
			float value;
			return axes.TryGetValue(axisName, out value) ? value : 0f;
		}

		public static bool GetMouseButtonDown(int button) { return button == 0 && click != null; }

		public static int touchCount { get { return touches.Length; } }
	}

	public static class Screen
	{
		public static int width = 800;
		public static int height = 480;
	}

	// Kept in memory for the life of the program.
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();

		public static int GetInt(string key, int defaultValue) { return values.TryGetValue(key, out object v) && v is int i ? i : defaultValue; }
		public static float GetFloat(string key, float defaultValue) { return values.TryGetValue(key, out object v) && v is float f ? f : defaultValue; }
		public static string GetString(string key, string defaultValue) { return values.TryGetValue(key, out object v) && v is string s ? s : defaultValue; }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static void SetFloat(string key, float value) { values[key] = value; }
		public static void SetString(string key, string value) { values[key] = value; }
		public static void DeleteAll() { values.Clear(); }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}
}
