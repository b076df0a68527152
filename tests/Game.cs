using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Starts the program as a player would (the main menu first), then drives its frames.
static class Game
{
	public static StringWriter output;

	public static void Start(string scene, bool android = false)
	{
		output = new StringWriter();
		Console.SetOut(output);
		PlayerPrefs.DeleteAll();
		Time.timeScale = 1f;
		Input.axes.Clear();
		Input.acceleration = Vector3.zero;
		Application.platform = android ? RuntimePlatform.Android : RuntimePlatform.LinuxPlayer;
		Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		Application.hasQuit = false;
		MainMenuScript.GameIsRunningOnAndroid = false;
		MediationControllerScript.MediationPlugin = null;
		if (PlayGameServices.isSignedIn()) PlayGameServices.signOut();
		Player.Load("Main");
		if (scene != "Main") Player.Load(scene);
		Player.Frame();
	}

	// The last control drawn with this style, or showing this texture.
	public static GUI.Item Drawn(string name) { return GUI.drawn.Last(i => i.style == name || i.content == name); }

	public static bool Shows(string text) { return GUI.drawn.Any(i => i.content.Contains(text)); }

	public static void Click(string name)
	{
		Rect r = Drawn(name).rect;
		Player.Click(r.x + r.width / 2, r.y + r.height / 2);
	}

	// Clicks, then runs a frame so that GUI.drawn shows what the click changed.
	public static void ClickAndDraw(string name)
	{
		Click(name);
		Player.Frame();
	}

	public static void Wait(int frames) { for (int i = 0; i < frames; i++) Player.Frame(); }

	// Runs frames until the condition holds; the number of frames it took.
	public static int Until(Func<bool> condition, int most = 1000)
	{
		for (int i = 1; i <= most; i++)
		{
			Player.Frame();
			if (condition()) return i;
		}
		throw new Xunit.Sdk.XunitException("condition not met in " + most + " frames");
	}

	public static GameObject Object(string name) { return Player.Find(name); }

	public static string Level { get { return Application.loadedLevelName; } }
}
