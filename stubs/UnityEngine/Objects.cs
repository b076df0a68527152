// Stand-in for Unity's engine API (UnityEngine): scene objects, their components and the art they hold.
// Written here from the scripts' calls; it is not Unity's code. The player program (example/) moves
// the bodies and sends the messages; these classes only hold the state.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		public string name;
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public readonly List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			AddComponent<Transform>();
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			component.name = name;
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component
		{
			foreach (Component component in components)
				if (component is T found) return found;
			return null;
		}

		public Transform transform { get { return GetComponent<Transform>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Light light { get { return GetComponent<Light>(); } }
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public string tag { get { return gameObject.tag; } }
		public Transform transform { get { return gameObject.transform; } }
		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public Light light { get { return gameObject.light; } }
	}

	public class MonoBehaviour : Component
	{
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			return new Coroutine(routine);
		}

		public Coroutine StartCoroutine_Auto(IEnumerator routine)
		{
			return StartCoroutine(routine);
		}
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Vector3 localScale = new Vector3(1f, 1f, 1f);
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public Vector3 angularVelocity;
		public float drag;
		public float mass = 1f;

		// A force acts over this frame's time; an impulse changes the velocity at once.
		public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force)
		{
			velocity = velocity + force / mass * (mode == ForceMode.Impulse ? 1f : Time.deltaTime);
		}
	}

	// A sphere in the board's plane: a trigger reports who enters it, a solid one is bounced off.
	public class Collider : Component
	{
		public float radius = 0.5f;
		public bool isTrigger;
	}

	public class Collision
	{
		public Rigidbody rigidbody;
		public Transform transform;
		public Vector3 relativeVelocity;
	}

	public class Material : Object
	{
		public Texture mainTexture;
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material = new Material();
	}

	public class Light : Component
	{
		public float intensity = 1f;
	}

	public class AudioSource : Component
	{
		public bool isPlaying;
		public bool mute;
		public float volume = 1f;

		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public class Texture : Object
	{
		public int width;
		public int height;
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height)
		{
			this.width = width;
			this.height = height;
		}
	}

	// A coroutine runs to its first yield when started; the player loop resumes it each frame once its
	// WaitForSeconds has run out on scaled time, or on the next frame after a null yield.
	public sealed class Coroutine
	{
		public static readonly List<Coroutine> running = new List<Coroutine>();
		static int frame;

		readonly IEnumerator routine;
		float resumeAt;
		int resumedInFrame;

		internal Coroutine(IEnumerator routine)
		{
			this.routine = routine;
			if (Resume()) running.Add(this);
		}

		bool Resume()
		{
			resumedInFrame = frame;
			if (!routine.MoveNext()) return false;
			WaitForSeconds wait = routine.Current as WaitForSeconds;
			resumeAt = Time.time + (wait != null ? wait.seconds : 0f);
			return true;
		}

		public static void StepAll()
		{
			foreach (Coroutine coroutine in running.ToArray())
				if (coroutine.resumedInFrame != frame && Time.time >= coroutine.resumeAt && !coroutine.Resume())
					running.Remove(coroutine);
			frame++;
		}
	}

	public sealed class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
}
