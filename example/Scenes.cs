// The build's scenes, made in code as Unity would load them from the editor's scene files: each
// scene's objects, their scripts and the inspector values that join them. Missing art and sound get
// blank placeholders named after the script's field.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Scenes
{
	static List<GameObject> objects;

	static GameObject Add(string name, float x = 0f, float z = 0f)
	{
		GameObject o = new GameObject(name);
		o.transform.position = new Vector3(x, 0f, z);
		objects.Add(o);
		return o;
	}

	static T Script<T>(string name) where T : MonoBehaviour, new()
	{
		return Add(name).AddComponent<T>();
	}

	static GameObject Shown(string name, float x, float z)
	{
		GameObject o = Add(name, x, z);
		o.AddComponent<Renderer>();
		return o;
	}

	static void Hole(string name, string tag, float x, float z)
	{
		GameObject o = Shown(name, x, z);
		o.tag = tag;
		o.AddComponent<Collider>().isTrigger = true;
	}

	static GameObject Marble(string name, float z)
	{
		GameObject o = Shown(name, 0f, z);
		o.AddComponent<Rigidbody>();
		o.AddComponent<Collider>();
		return o;
	}

	// Gives a marble script its marble, with the shadow and edge overlay that follow it.
	static void Join(dynamic script, GameObject marble, string suffix)
	{
		script.Marble = marble.transform;
		script.MarbleEdgeSmootherer = Shown("MarbleEdgeSmootherer" + suffix, 0f, marble.transform.position.z).transform;
		script.MarbleShadow = Shown("MarbleShadow" + suffix, 0f, marble.transform.position.z).transform;
	}

	static void Bouncer(float z)
	{
		GameObject bouncer = Shown("Bouncer", -3f, z);
		bouncer.AddComponent<Collider>();
		GameObject top = Add("Bouncer2", -3f, z);
		top.transform.localScale = new Vector3(1f, 0.4f, 1f);
		bouncer.AddComponent<BouncerScript>().Bouncer2 = top.transform;
	}

	// Odd mazes hold one marble, even mazes two of mass 0.5 (WatcherScript's reset value);
	// the board is y = 0 with walls at x and z = +-5.
	static void Maze(int number)
	{
		GameObject light = Add("MainLight");
		light.AddComponent<Light>().intensity = 0.4f;
		if (number % 2 == 1)
		{
			GameObject marble = Marble("Marble", 0f);
			MarbleScript script = marble.AddComponent<MarbleScript>();
			Join(script, marble, "");
			script.MainLight = light;
			Hole("HoleHome", "HoleHome", 3f, 0f);
			Hole("HoleEnemy", "HoleEnemy", 0f, -3f);
			Bouncer(0f);
		}
		else
		{
			TwoMarblesScript[] marbles = new TwoMarblesScript[2];
			for (int i = 0; i < 2; i++)
			{
				GameObject marble = Marble("Marble" + (i + 1), i == 0 ? -2f : 2f);
				marble.rigidbody.mass = 0.5f;
				marbles[i] = marble.AddComponent<TwoMarblesScript>();
				Join(marbles[i], marble, (i + 1).ToString());
				Hole("HoleHome" + (i + 1), "HoleHome", 3f, marble.transform.position.z);
			}
			Hole("HoleEnemy", "HoleEnemy", -3f, -2f);
			Bouncer(2f);
			WatcherScript watcher = Script<WatcherScript>("Watcher");
			watcher.Marble1 = marbles[0];
			watcher.Marble2 = marbles[1];
			watcher.MainLight = light;
		}
		Add("Rotating", -2f, 4f).AddComponent<Rigidbody>().gameObject.AddComponent<RotatingScript>();
		Add("RotatingACW", 2f, 4f).AddComponent<Rigidbody>().gameObject.AddComponent<RotatingACWScript>();
	}

	// The scene's objects, or null for a scene the build doesn't have.
	public static List<GameObject> Build(string name)
	{
		objects = new List<GameObject>();
		int maze;
		switch (name)
		{
			case "Main":
				Script<MainMenuScript>("MainMenu");
				Script<MediationControllerScript>("MediationController");
				break;
			case "Mazes": Script<MazesScript>("Mazes"); break;
			case "Games": Script<GamesScript>("Games"); break;
			case "Result": Script<ResultMenuScript>("ResultMenu"); break;
			case "GooglePlus": Script<GooglePlusMenuScript>("GooglePlusMenu"); break;
			case "MarblesMenu": Script<MarblesMenuScript>("MarblesMenu"); break;
			default:
				if (!int.TryParse(name, out maze) || maze < 1 || maze > 45 || maze.ToString() != name) return null;
				Maze(maze);
				break;
		}
		foreach (MonoBehaviour script in Player.Scripts(objects)) FillArt(script);
		return objects;
	}

	// Every public art, style or sound field that the scene leaves empty gets a blank placeholder.
	static void FillArt(MonoBehaviour script)
	{
		foreach (FieldInfo field in script.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
		{
			if (field.GetValue(script) != null) continue;
			string name = field.Name;
			if (field.FieldType == typeof(Texture)) field.SetValue(script, new Texture2D(128, 128) { name = name });
			else if (field.FieldType == typeof(Texture[])) field.SetValue(script, Enumerable.Range(0, 10).Select(i => (Texture)new Texture2D(128, 128) { name = name + "[" + i + "]" }).ToArray());
			else if (field.FieldType == typeof(GUIStyle)) field.SetValue(script, new GUIStyle(name));
			else if (field.FieldType == typeof(GUISkin)) field.SetValue(script, new GUISkin(name));
			else if (field.FieldType == typeof(AudioSource))
			{
				AudioSource audio = script.gameObject.AddComponent<AudioSource>();
				audio.name = name;
				field.SetValue(script, audio);
			}
		}
	}
}
