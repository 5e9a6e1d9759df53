// Stand-in for the Unity engine, not the engine: frames, scenes, time, input and saved settings.
// Host is what the example uses to play the engine's part; the scripts never call it.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		public const float frameTime = 1f / 30f;
		public static readonly List<GameObject> objects = new List<GameObject>();
		public static readonly List<string> oneShots = new List<string>();
		public static string openedURL;
		public static bool quit;
		internal static readonly List<Coroutine> routines = new List<Coroutine>();
		// An Invoke is kept as a routine with no body: the method name is called when it is due.
		internal static readonly List<Coroutine> invokes = new List<Coroutine>();
		internal static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		internal static string scene, nextScene;
		internal static AsyncOperation loading;
		internal static double now;
		internal static long frame;
		internal static bool building;

		public static void Scene(string name, Action build) { scenes[name] = build; }

		// Clears everything, the kept objects too, and opens the first scene.
		public static void Begin(string firstScene)
		{
			foreach (GameObject o in objects.ToArray())
				o.Destroy();
			routines.Clear();
			invokes.Clear();
			held.Clear();
			oneShots.Clear();
			openedURL = null;
			quit = false;
			loading = null;
			nextScene = null;
			Time.timeScale = 1;
			Load(firstScene);
		}

		public static void Hold(KeyCode key) { held.Add(key); }

		public static void Run(float seconds)
		{
			for (int i = (int)Math.Round(seconds / frameTime); i > 0; i--)
				Frame();
		}

		static List<MonoBehaviour> Live()
		{
			List<MonoBehaviour> list = new List<MonoBehaviour>();
			foreach (GameObject o in objects.ToArray())
				if (o.activeInHierarchy)
					foreach (MonoBehaviour b in o.Behaviours())
						if (b.enabled)
							list.Add(b);
			return list;
		}

		static void Frame()
		{
			// A scene loaded in the background opens a frame after it is allowed to.
			if (loading != null && loading.ready)
				Load(loading.sceneName);
			else if (loading != null)
				loading.ready = loading.allowSceneActivation;
			frame++;
			Time.deltaTime = frameTime * Time.timeScale;
			now += Time.deltaTime;
			for (List<MonoBehaviour> fresh = Live().FindAll(b => !b.started); fresh.Count > 0; fresh = Live().FindAll(b => !b.started))
				foreach (MonoBehaviour b in fresh)
				{
					b.started = true;
					b.Message("Start");
				}
			foreach (MonoBehaviour b in Live())
				if (b.Alive && b.enabled && b.gameObject.activeInHierarchy)
					b.Message("Update");
			foreach (Coroutine i in invokes.ToArray())
				if (now + 1e-6 >= i.wakeAt && invokes.Remove(i) && (bool)i.owner)
					i.owner.Message(i.methodName);
			foreach (Coroutine r in routines.ToArray())
				if (!r.done && frame >= r.wakeFrame && now + 1e-6 >= r.wakeAt)
					r.Step();
			routines.RemoveAll(r => r.done);
			foreach (MonoBehaviour b in Live())
				if (b.Alive)
					b.Message("LateUpdate");
			held.Clear();
			if (nextScene != null)
				Load(nextScene);
		}

		// Everything not kept goes; the scene's objects are built, then woken together.
		static void Load(string name)
		{
			nextScene = null;
			loading = null;
			foreach (GameObject o in objects.ToArray())
			{
				GameObject root = o;
				while (!ReferenceEquals(root.parent, null))
					root = root.parent;
				if (!root.kept && !o.destroyed)
					o.Destroy();
			}
			scene = name;
			int first = objects.Count;
			building = true;
			scenes[name]();
			building = false;
			foreach (GameObject o in objects.GetRange(first, objects.Count - first))
				if (o.activeInHierarchy)
					foreach (MonoBehaviour b in o.Behaviours())
						b.Wake();
		}

		// A script's error is printed and the frame goes on, as in the engine.
		internal static object Call(MonoBehaviour b, MethodInfo m, object[] args)
		{
			try
			{
				return m.Invoke(b, args);
			}
			catch (TargetInvocationException e)
			{
				Console.Error.WriteLine(b.GetType().Name + "." + m.Name + ": " + e.InnerException);
				return null;
			}
		}

		internal static bool Step(Coroutine c)
		{
			try
			{
				return c.routine.MoveNext();
			}
			catch (Exception e)
			{
				Console.Error.WriteLine(c.owner.GetType().Name + " coroutine: " + e);
				return false;
			}
		}
	}

	public static class Time
	{
		public static float deltaTime;
		public static float timeScale = 1;

		public static float time { get { return (float)Host.now; } }
	}

	public class AsyncOperation
	{
		public bool allowSceneActivation = true;
		internal string sceneName;
		internal bool ready;
	}

	public static class Application
	{
		public static string loadedLevelName { get { return Host.scene; } }

		public static void LoadLevel(string name) { Host.nextScene = name; }

		public static AsyncOperation LoadLevelAsync(string name)
		{
			Host.loading = new AsyncOperation { sceneName = name };
			return Host.loading;
		}

		public static void Quit() { Host.quit = true; }

		public static void OpenURL(string url) { Host.openedURL = url; }
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Values live only in memory for this run, unlike Unity, whose PlayerPrefs keeps them on
		/// disk between runs.
		/// </summary>
		static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

		public static int GetInt(string key)
		{
			int value;
			return ints.TryGetValue(key, out value) ? value : 0;
		}

		public static void SetInt(string key, int value) { ints[key] = value; }

		public static bool HasKey(string key) { return ints.ContainsKey(key); }

		public static void DeleteAll() { ints.Clear(); }
	}

	/// <summary>
	/// Only three keys exist here, unlike Unity's KeyCode, which names every key.
	/// </summary>
	public enum KeyCode { Escape, Home, Menu }

	public static class Input
	{
		/// <summary>
		/// A key counts as held only during the frame after Host.Hold, unlike Unity, where GetKey
		/// stays true for as long as the key is held down.
		/// </summary>
		public static bool GetKey(KeyCode key) { return Host.held.Contains(key); }
	}

	public static class Screen
	{
		public static int sleepTimeout;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}
}
