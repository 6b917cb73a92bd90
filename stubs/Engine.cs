// Stand-in for the Unity engine (UnityEngine.dll): the frame loop and the engine's services that the game calls.
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	// Stand-in's own: what the Unity player does between frames. The example drives it.
	public static class Engine
	{
		public const float frameTime = 0.05f;
		internal static List<GameObject> objects = new List<GameObject>();
		static List<Timer> timers = new List<Timer>();
		static List<Object> dying = new List<Object>();

		class Timer { public float at, repeat; public MonoBehaviour owner; public System.Action act; }

		public static IEnumerable<GameObject> Objects { get { return objects; } }

		// Calls a script's message method (Awake, Update, OnMouseDown...) if it has one. As in Unity, an
		// exception is logged and the game goes on.
		internal static void Send(Component c, string method, object value = null)
		{
			var m = c.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			try
			{
				m?.Invoke(c, m.GetParameters().Length == 0 ? null : new[] { value });
			}
			catch (TargetInvocationException e)
			{
				System.Console.Error.WriteLine(e.InnerException);
			}
		}

		internal static void After(float delay, MonoBehaviour owner, System.Action act, float repeat = 0)
		{
			timers.Add(new Timer { at = Time.time + delay, owner = owner, act = act, repeat = repeat });
		}

		// Runs a coroutine up to its next yield; a WaitForSeconds resumes it after that much game time.
		internal static void Step(MonoBehaviour owner, IEnumerator routine)
		{
			if (routine.MoveNext())
				After((routine.Current as WaitForSeconds)?.seconds ?? 0, owner, () => Step(owner, routine));
		}

		internal static void Destroy(Object obj, float delay)
		{
			if (delay > 0)
				After(delay, null, () => dying.Add(obj));
			else
				dying.Add(obj);
		}

		static bool Enabled(Component c) { return !(c is Behaviour b) || b.enabled; }

		public static void Frame()
		{
			Time.deltaTime = frameTime * Time.timeScale;
			Time.time += Time.deltaTime;
			var live = objects.ToArray();
			foreach (var go in live)
				foreach (var c in go.components.ToArray())
					if (!c.started && Enabled(c))
					{
						c.started = true;
						Send(c, "Start");
					}
			Each(live, "Update");
			foreach (var t in timers.ToArray())
				if (t.owner != null && t.owner.destroyed)
					timers.Remove(t);
				else if (Time.time >= t.at - 1e-4f)
				{
					if (t.repeat > 0)
						t.at += t.repeat;
					else
						timers.Remove(t);
					t.act();
				}
			GUI.labels.Clear();
			Each(live, "OnGUI");
			foreach (var obj in dying.ToArray())
				Remove(obj);
			dying.Clear();
			Input.keys.Clear();
			if (Application.next != null)
				Load(Application.next);
		}

		static void Each(GameObject[] live, string method)
		{
			foreach (var go in live)
				foreach (var c in go.components.ToArray())
					if (c.started && Enabled(c) && !c.destroyed)
						Send(c, method);
		}

		static void Remove(Object obj)
		{
			obj.destroyed = true;
			if (obj is Component c)
				c.gameObject.components.Remove(c);
			if (!(obj is GameObject go))
				return;
			foreach (var child in objects.Where(o => o.transform.parent == go.transform).ToArray())
				Remove(child);
			foreach (var part in go.components)
				part.destroyed = true;
			objects.Remove(go);
		}

		// Replaces the scene with the one that the example registered under that name.
		public static void Load(string level)
		{
			foreach (var go in objects.ToArray())
				Remove(go);
			timers.Clear();
			dying.Clear();
			Application.next = null;
			Application.loadedLevelName = level;
			Application.levels[level]();
		}
	}

	public static class Time
	{
		public static float time, deltaTime, timeScale = 1;
	}

	public enum KeyCode { Escape }

	public static class Input
	{
		// Stand-in: set by the example for one frame, or while the button is held.
		public static HashSet<KeyCode> keys = new HashSet<KeyCode>();
		public static bool mouseHeld;

		public static bool GetKeyDown(KeyCode key) { return keys.Contains(key); }

		public static bool GetMouseButton(int button) { return mouseHeld; }
	}

	public static class Application
	{
		public static string loadedLevelName;
		public static bool isPlaying = true;
		// Stand-in: how each scene is built; the example registers them, as a scene file would.
		public static Dictionary<string, System.Action> levels = new Dictionary<string, System.Action>();
		internal static string next;

		public static void LoadLevel(string name) { next = name; }

		public static void Quit() { isPlaying = false; }
	}

	// The ints are kept in a file, so they survive a restart.
	public static class PlayerPrefs
	{
		static Dictionary<string, int> ints;
		static string file;

		static PlayerPrefs() { Open(Path.Combine(System.AppContext.BaseDirectory, "playerprefs.txt")); }

		// Stand-in: reads the ints from a file, as at a start; the example keeps the default one.
		public static void Open(string path)
		{
			file = path;
			ints = File.Exists(path)
				? File.ReadLines(path).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
				: new Dictionary<string, int>();
		}

		public static bool HasKey(string key) { return ints.ContainsKey(key); }

		public static int GetInt(string key) { return ints.TryGetValue(key, out var v) ? v : 0; }

		public static void SetInt(string key, int value)
		{
			if (HasKey(key) && ints[key] == value)
				return;
			ints[key] = value;
			File.WriteAllLines(file, ints.Select(p => p.Key + "=" + p.Value));
		}
	}

	public static class Resources
	{
		// Loads Resources/PATH.png from beside the program; null when it is missing.
		public static T Load<T>(string path) where T : Object, new()
		{
			var png = Path.Combine(System.AppContext.BaseDirectory, "Resources", path + ".png");
			return File.Exists(png) ? new T { name = Path.GetFileName(path) } : null;
		}
	}

	public static class Screen
	{
		public static int width = 800, height = 480;
	}

	public static class GUI
	{
		// Stand-in: what was drawn in the last frame, for the example to show.
		public static List<string> labels = new List<string>();

		public static void Label(Rect position, string text, GUIStyle style)
		{
			labels.Add(text + " at (" + position.x + ", " + position.y + ")");
		}
	}
}
