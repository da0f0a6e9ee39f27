// A plain stand-in for the Unity engine, which can't be had here. Unity is not rebuilt: this holds only
// the members that the game's scripts, the example and the tests call, and a frame loop (Engine) that the
// example and the tests drive in Unity's place. There is no renderer and no speaker: sounds, scene loads,
// animations and print() are written out.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		// True while the object exists: false for null and for the objects of an unloaded scene.
		public static implicit operator bool(Object obj)
		{
			return obj != null && !obj.destroyed;
		}
	}

	public class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		private bool active = true;
		public Transform transform;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.scene.Add(this);
		}

		public bool activeSelf
		{
			get { return active; }
		}

		// There is no hierarchy here: every object stands at the scene's root.
		public bool activeInHierarchy
		{
			get { return active; }
		}

		public void SetActive(bool value)
		{
			active = value;
		}

		// Awake runs as the component is added.
		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			if(component is MonoBehaviour)
			{
				Engine.Call(component, "Awake");
			}
			return component;
		}

		public T GetComponent<T>() where T : Component
		{
			return components.OfType<T>().FirstOrDefault();
		}

		// Finds an active object of the loaded scene by name.
		public static GameObject Find(string name)
		{
			return Engine.scene.Find(obj => obj.active && obj.name == name);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public void Invoke(string methodName, float time)
		{
			InvokeRepeating(methodName, time, 0);
		}

		// Calls the named method, private ones too, after time and then every repeatRate seconds of
		// scaled time (once when repeatRate is 0), until the scene is unloaded.
		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			Engine.invokes.Add(new Engine.Invocation { target = this, method = methodName, due = Engine.time + time, rate = repeatRate });
		}

		public static void print(object message)
		{
			Console.WriteLine(message);
		}
	}

	public class Transform : Component
	{
		public Vector3 position;
	}

	public struct Vector3
	{
		public float x;
		public float y;
		public float z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static float Distance(Vector3 a, Vector3 b)
		{
			return (float)Math.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y) + (a.z - b.z) * (a.z - b.z));
		}
	}

	public class Camera : Behaviour
	{
	}

	public enum PlayMode
	{
		StopSameLayer,
		StopAll
	}

	public class AnimationState
	{
		public float speed = 1;
		internal float length;
		internal double end = -1;
	}

	// A clip has no frames here: it plays for the placeholder length that the host gives it, in scaled time.
	public class Animation : Behaviour
	{
		private Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

		public void AddClip(string name, float length)
		{
			states[name] = new AnimationState { length = length };
		}

		public AnimationState this[string name]
		{
			get { return states[name]; }
		}

		public bool IsPlaying(string name)
		{
			return states[name].end > Engine.time;
		}

		public void Play(string name)
		{
			Play(name, PlayMode.StopSameLayer);
		}

		// All clips share one layer here, so both modes stop the others; a clip already playing goes on
		// without rewinding.
		public void Play(string name, PlayMode mode)
		{
			foreach(KeyValuePair<string, AnimationState> state in states)
			{
				if(state.Key != name)
				{
					state.Value.end = -1;
				}
			}
			if(!IsPlaying(name))
			{
				states[name].end = Engine.time + states[name].length;
				Console.WriteLine("animation: " + name);
			}
		}
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = true;
			Console.WriteLine("sound: " + clip.name);
		}

		public void Pause()
		{
			isPlaying = false;
			Console.WriteLine("sound paused: " + clip.name);
		}

		public void PlayOneShot(AudioClip clip)
		{
			Console.WriteLine("sound: " + clip.name);
		}
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}

	public static class Time
	{
		public static float timeScale = 1;
	}

	public enum KeyCode
	{
		Escape = 27
	}

	public static class Input
	{
		public static bool GetKeyDown(KeyCode key)
		{
			return Engine.pressed.Contains(key);
		}
	}

	public static class Screen
	{
		public static int sleepTimeout;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	// Kept in a plain key=value text file in the working directory: Save writes it, the next launch reads it.
	public static class PlayerPrefs
	{
		private const string file = "PlayerPrefs.txt";
		private static Dictionary<string, string> prefs = File.Exists(file)
			? File.ReadAllLines(file).ToDictionary(line => line.Substring(0, line.IndexOf('=')), line => line.Substring(line.IndexOf('=') + 1))
			: new Dictionary<string, string>();

		public static bool HasKey(string key)
		{
			return prefs.ContainsKey(key);
		}

		public static int GetInt(string key)
		{
			int value;
			return int.TryParse(GetString(key), out value) ? value : 0;
		}

		public static string GetString(string key)
		{
			string value;
			return prefs.TryGetValue(key, out value) ? value : "";
		}

		public static void SetInt(string key, int value)
		{
			prefs[key] = value.ToString();
		}

		public static void Save()
		{
			File.WriteAllLines(file, prefs.Select(pref => pref.Key + "=" + pref.Value));
		}

		public static void DeleteAll()
		{
			prefs.Clear();
		}
	}

	public static class Application
	{
		public static int loadedLevel
		{
			get { return Array.IndexOf(Engine.buildOrder, Engine.loadedScene); }
		}

		public static string loadedLevelName
		{
			get { return Engine.loadedScene; }
		}

		// Takes effect at the next frame, as in Unity.
		public static void LoadLevel(int index)
		{
			Engine.pending = Engine.buildOrder[index];
		}

		public static void LoadLevel(string name)
		{
			Engine.pending = name;
		}

		public static void OpenURL(string url)
		{
			Console.WriteLine("OpenURL: \"" + url + "\"");
		}
	}

	// The host's part, played by the example and the tests: they register the build order and a loader
	// that builds a scene, press keys and step frames.
	public static class Engine
	{
		internal class Invocation
		{
			public MonoBehaviour target;
			public string method;
			public double due;
			public float rate;
		}

		public static string[] buildOrder;
		public static Action<string> loader;
		internal static List<GameObject> scene = new List<GameObject>();
		internal static List<Invocation> invokes = new List<Invocation>();
		internal static HashSet<KeyCode> pressed = new HashSet<KeyCode>();
		internal static double time;
		internal static string loadedScene;
		internal static string pending;

		// Presses a key for the next frame.
		public static void Press(KeyCode key)
		{
			pressed.Add(key);
		}

		// One frame: a pending load replaces the scene (its objects and invokes go, static fields stay),
		// scaled time moves on by dt × timeScale, each enabled behaviour of an active object gets Start
		// once and then Update, the invokes that are due fire, and pressed keys are forgotten.
		public static void Step(float dt)
		{
			if(pending != null)
			{
				foreach(GameObject obj in scene)
				{
					obj.destroyed = true;
					obj.components.ForEach(component => component.destroyed = true);
				}
				scene.Clear();
				invokes.Clear();
				loadedScene = pending;
				pending = null;
				Console.WriteLine("scene loaded: " + loadedScene);
				loader(loadedScene);
			}
			time += dt * Time.timeScale;
			foreach(GameObject obj in scene.ToArray())
			{
				foreach(MonoBehaviour behaviour in obj.components.OfType<MonoBehaviour>().ToArray())
				{
					if(obj.activeSelf && behaviour.enabled)
					{
						if(!behaviour.started)
						{
							behaviour.started = true;
							Call(behaviour, "Start");
						}
						Call(behaviour, "Update");
					}
				}
			}
			Invocation next;
			while((next = invokes.Where(invocation => invocation.due <= time).OrderBy(invocation => invocation.due).FirstOrDefault()) != null)
			{
				if(next.rate > 0)
				{
					next.due += next.rate;
				}
				else
				{
					invokes.Remove(next);
				}
				Call(next.target, next.method);
			}
			pressed.Clear();
		}

		internal static void Call(object target, string method)
		{
			MethodInfo info = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if(info != null)
			{
				info.Invoke(target, BindingFlags.DoNotWrapExceptions, null, null, null);
			}
		}
	}
}
