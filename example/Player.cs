// Plays the Unity player's part for the game's scripts: loads the scenes that Scenes builds, runs the
// frames, takes typed input and shows the screen as text. Unity itself cannot run here.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Player
{
	/// <summary>
	/// The objects in play, in the order Scenes.Build gave them. Load swaps in a new list instead
	/// of changing this one, and every message reaches scripts in this order.
	/// </summary>
	public static List<GameObject> scene = new List<GameObject>();
	/// <summary>
	/// Scripts that have already had Start. Frame adds each script the first frame it finds it, so
	/// a script on an object added mid-scene still gets Start once. Load empties it.
	/// </summary>
	static readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();

	public static List<MonoBehaviour> Scripts(List<GameObject> objects)
	{
		// Builds a new list, object by object and then in component order. Handlers that add or
		// remove objects or components therefore don't disturb a loop over it.
		return objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
	}

	static List<MonoBehaviour> Scripts() { return Scripts(scene); }

	public static GameObject Find(string name)
	{
		return scene.FirstOrDefault(o => o.name == name);
	}

	// Calls a message on a script by name, whatever its access, as Unity does.
	public static void Send(MonoBehaviour script, string message, params object[] args)
	{
		MethodInfo method = script.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
		// A script without the method is skipped. A method with parameters gets args as given, so
		// their count and types must fit or Invoke throws. Exceptions from the method come out
		// wrapped in TargetInvocationException.
		if (method != null) method.Invoke(script, method.GetParameters().Length == 0 ? null : args);
	}

	public static void Send(GameObject target, string message, params object[] args)
	{
		foreach (MonoBehaviour script in target.components.OfType<MonoBehaviour>().ToList()) Send(script, message, args);
	}

	// Drops the scene in play and builds the named one; a scene the build doesn't have leaves the game where it was.
	public static void Load(string name)
	{
		// Cleared before building, so a request made during a frame is taken once. A failed build
		// drops it instead of retrying it every frame.
		Application.levelToLoad = null;
		List<GameObject> objects = Scenes.Build(name);
		if (objects == null)
		{
			Console.WriteLine("Level '" + name + "' couldn't be loaded");
			return;
		}
		// The old scene is torn down only after the new one has been built. Its scripts get
		// OnDisable, and then coroutines, physics and the record of started scripts are reset.
		foreach (MonoBehaviour script in Scripts()) Send(script, "OnDisable");
		Coroutine.running.Clear();
		Physics.Reset();
		started.Clear();
		// Set before Awake, so the new scene's scripts read their own level name.
		Application.loadedLevelName = name;
		scene = objects;
		Console.WriteLine("scene " + name);
		// Each script gets Awake and then OnEnable before the next script gets Awake. Start waits
		// for the next Frame.
		foreach (MonoBehaviour script in Scripts())
		{
			Send(script, "Awake");
			Send(script, "OnEnable");
		}
	}

	// One frame of a fixed 1/60 s, scaled by Time.timeScale.
	public static void Frame()
	{
		// At a timeScale of 1 this gives 1/60 ≈ 0.0167 s. At 0, time stands still, yet every
		// message below is still sent.
		Time.deltaTime = Time.timeScale / 60f;
		Time.time += Time.deltaTime;
		// Order within a frame: Start for new scripts, then physics, Update, coroutines and the
		// GUI pass.
		foreach (MonoBehaviour script in Scripts())
			if (started.Add(script)) Send(script, "Start");
		Physics.Step(scene);
		foreach (MonoBehaviour script in Scripts()) Send(script, "Update");
		Coroutine.StepAll();
		GUI.BeginFrame();
		foreach (MonoBehaviour script in Scripts()) Send(script, "OnGUI");
		// The click and touches last this one frame. Axes and tilt stay until changed.
		Input.click = null;
		Input.touches = new Touch[0];
		// A load asked for during the frame happens only here, after every message of the frame
		// has reached the old scene.
		if (Application.levelToLoad != null) Load(Application.levelToLoad);
	}

	public static void Click(float x, float y)
	{
		Input.click = new Vector2(x, y);
		Frame();
	}

	/// <summary>
	/// Two decimals with a dot, whatever the culture: 0.5 gives "0.50".
	/// </summary>
	static string Number(float value) { return value.ToString("F2", CultureInfo.InvariantCulture); }

	static string Vector(Vector3 v) { return Number(v.x) + "," + Number(v.y) + "," + Number(v.z); }

	// What the last frame drew, then the scene's objects.
	public static string Show()
	{
		List<string> lines = new List<string>();
		// One line per drawn item: kind, position, size, content and style. Math.Round rounds
		// halves to even, so an x of 240.5 prints as 240. TrimEnd drops the trailing space an
		// empty style leaves.
		foreach (GUI.Item item in GUI.drawn)
			lines.Add((item.kind + " " + Math.Round(item.rect.x) + "," + Math.Round(item.rect.y) + " " + Math.Round(item.rect.width) + "x" + Math.Round(item.rect.height) + " " + item.content + " " + item.style).TrimEnd());
		foreach (GameObject o in scene)
		{
			string line = "object " + o.name + " position " + Vector(o.transform.position) + " scale " + Vector(o.transform.localScale);
			Rigidbody body = o.rigidbody;
			if (body != null) line += " velocity " + Vector(body.velocity) + " angular " + Vector(body.angularVelocity) + " drag " + Number(body.drag) + " mass " + Number(body.mass);
			if (o.renderer != null) line += " renderer " + (o.renderer.enabled ? "on" : "off") + (o.renderer.material.mainTexture != null ? " texture " + o.renderer.material.mainTexture.name : "");
			if (o.light != null) line += " light " + Number(o.light.intensity);
			foreach (AudioSource audio in o.components.OfType<AudioSource>())
				line += " audio " + audio.name + " " + (audio.isPlaying ? "playing" : "stopped") + " mute " + (audio.mute ? "on" : "off") + " volume " + Number(audio.volume);
			lines.Add(line);
		}
		return string.Join("\n", lines);
	}

	// Runs one typed command; false once the player is done.
	public static bool Command(string line)
	{
		// A null separator splits on any whitespace, and RemoveEmptyEntries drops runs of it, so a
		// blank line does nothing.
		string[] words = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) return true;
		// Reads word i as a number with a dot. A missing or non-numeric word throws, and nothing
		// here catches it.
		Func<int, float> at = i => float.Parse(words[i], CultureInfo.InvariantCulture);
		switch (words[0])
		{
			case "click": Click(at(1), at(2)); break;
			case "touch":
				// Form: touch id phase x y dx dy, with the phase given by its TouchPhase name,
				// case sensitive. One frame runs with this touch.
				Input.touches = new[] { new Touch { fingerId = (int)at(1), phase = (TouchPhase)Enum.Parse(typeof(TouchPhase), words[2]), position = new Vector2(at(3), at(4)), deltaPosition = new Vector2(at(5), at(6)) } };
				Frame();
				break;
			// axis and tilt run no frame; the value holds for every later frame.
			case "axis": Input.axes[words[1]] = at(2); break;
			case "tilt": Input.acceleration = new Vector3(at(1), at(2), 0f); break;
			// The count is cut to a whole number, so "wait 2.9" runs two frames. The frames stop
			// early once the game quits.
			case "wait": for (int i = (int)at(1); i > 0 && !Application.hasQuit; i--) Frame(); break;
			case "offline": Application.internetReachability = NetworkReachability.NotReachable; break;
			case "online": Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork; break;
			case "show": Console.WriteLine(Show()); break;
			case "quit": return false;
			default: Console.WriteLine("unknown command: " + line); break;
		}
		return !Application.hasQuit;
	}

	// dotnet run --project example -- [SCENE] [--android]
	public static void Main(string[] args)
	{
		// Makes number formatting in the game's scripts use a dot, whatever the machine's culture.
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		if (args.Contains("--android")) Application.platform = RuntimePlatform.Android;
		// The first argument that is not --android names the scene; with none, Main loads.
		Load(args.FirstOrDefault(a => a != "--android") ?? "Main");
		string line;
		while ((line = Console.ReadLine()) != null && Command(line)) { }
	}
}
