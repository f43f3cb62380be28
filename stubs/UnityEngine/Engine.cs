// Stand-in for the Unity engine's player loop and its static services (Time, Input, Screen, GUI,
// Application, Resources, Debug ...). The host (the example, a test) registers scenes and
// resources in Engine and calls Engine.Frame() once a frame.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public const float step = 0.02f;
		public static readonly List<GameObject> objects = new List<GameObject>();
		public static readonly Dictionary<string, System.Action> scenes = new Dictionary<string, System.Action>();
		public static readonly Dictionary<string, Object> resources = new Dictionary<string, Object>();
		public static readonly List<string> log = new List<string>();
		public static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>();
		public static System.Random random = new System.Random();
		internal static readonly List<GameObject> doomed = new List<GameObject>();
		internal static string nextLevel;
		internal static AsyncOperation loading;
		static List<Component> asleep;

		public static void Frame()
		{
			// Unity measures deltaTime from the real frame time scaled by timeScale. Here every
			// frame lasts the fixed step of 0.02 seconds times timeScale.
			Time.deltaTime = step * Time.timeScale;
			Time.time += Time.deltaTime;
			Each("Start");
			Each("Update");
			GUI.drawn.Clear();
			Each("OnGUI");
			pressed.Clear();
			foreach (var gameObject in doomed.ToList())
				Remove(gameObject);
			doomed.Clear();
			if (nextLevel != null)
				Load();
		}

		// Destroys every object, kept ones and resources too, and forgets scenes: a new start.
		public static void Reset()
		{
			foreach (var gameObject in objects.ToList())
				Remove(gameObject);
			foreach (var resource in resources.Values)
				resource.destroyed = true;
			scenes.Clear();
			resources.Clear();
			doomed.Clear();
			log.Clear();
			pressed.Clear();
			nextLevel = null;
			loading = null;
			Time.time = 0;
			Time.timeScale = 1;
		}

		static void Each(string message)
		{
			bool starting = message == "Start";
			foreach (var component in objects.SelectMany(g => g.components).ToList())
			{
				if (component.destroyed || !component.gameObject.activeInHierarchy || component is Behaviour b && !b.enabled)
					continue;
				// Start once, before the first Update; an object destroyed before then never starts.
				if (starting ? component.started || doomed.Contains(component.gameObject) : !component.started)
					continue;
				component.started = true;
				Send(component, message, null);
			}
		}

		static void Load()
		{
			string level = nextLevel;
			nextLevel = null;
			foreach (var gameObject in objects.Where(g => !g.Kept).ToList())
				Remove(gameObject);
			asleep = new List<Component>();
			scenes[level]();
			Application.loadedLevelName = level;
			var waking = asleep;
			asleep = null;
			foreach (var component in waking)
				Send(component, "Awake", null);
			if (loading != null)
				loading.isDone = true;
			loading = null;
			Debug.Log("Level loaded: " + level);
		}

		static void Remove(GameObject gameObject)
		{
			gameObject.destroyed = true;
			gameObject.transform.parent = null;
			objects.Remove(gameObject);
			foreach (var component in gameObject.components)
				component.destroyed = true;
			foreach (var child in gameObject.transform.children.ToList())
				Remove(child.gameObject);
		}

		// Awake runs when a component is added, or once the whole scene is built while one is.
		internal static void Wake(Component component)
		{
			if (asleep != null)
				asleep.Add(component);
			else
				Send(component, "Awake", null);
		}

		// Calls a message by name, private ones included; as in the engine, an exception is logged.
		internal static void Send(Component component, string message, object arg)
		{
			MethodInfo method = null;
			for (var type = component.GetType(); method == null && type != null; type = type.BaseType)
				method = type.GetMethod(message, BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method == null)
				return;
			try
			{
				method.Invoke(component, method.GetParameters().Length == 0 ? null : new[] { arg });
			}
			catch (TargetInvocationException e)
			{
				Debug.Log("Exception in " + component.GetType().Name + "." + message + ": " + e.InnerException);
			}
		}
	}

	public static class Time
	{
		public static float time, deltaTime, timeScale = 1;
	}

	/// <summary>
	/// Only two keys exist in this stub, while Unity's KeyCode has a value for every key and
	/// button.
	/// </summary>
	public enum KeyCode { None, Escape }

	public static class Input
	{
		public static bool GetKeyDown(KeyCode key) { return Engine.pressed.Contains(key); }
	}

	public static class Screen
	{
		/// <summary>
		/// The screen starts at 1280 by 720 and changes only when code sets these fields, while
		/// Unity reports the real window size.
		/// </summary>
		public static int width = 1280, height = 720;
	}

	public static class Cursor
	{
		public static bool visible = true;
	}

	public static class GUI
	{
		public static int depth;
		public static readonly List<(Rect rect, Texture texture)> drawn = new List<(Rect, Texture)>();

		public static void DrawTexture(Rect position, Texture image) { drawn.Add((position, image)); }
	}

	public static class RenderSettings
	{
		public static bool fog;
		public static Color fogColor;
		public static float fogDensity, fogStartDistance;
	}

	public static class Random
	{
		public static int Range(int min, int max) { return Engine.random.Next(min, max); }
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
			Engine.log.Add(message.ToString());
		}

		public static void LogWarning(object message) { Log("Warning: " + message); }
	}

	public static class Application
	{
		public static string loadedLevelName;

		public static void LoadLevel(string name) { Engine.nextLevel = name; }

		public static AsyncOperation LoadLevelAsync(string name)
		{
			LoadLevel(name);
			return Engine.loading = new AsyncOperation();
		}

		/// <summary>
		/// OpenURL only logs the address here, while Unity opens it in the browser.
		/// </summary>
		public static void OpenURL(string url) { Debug.Log("OpenURL " + url); }

		/// <summary>
		/// Quit only logs here, while a Unity player exits.
		/// </summary>
		public static void Quit() { Debug.Log("Application.Quit"); }
	}

	public class AsyncOperation
	{
		public bool isDone;
	}

	public static class Resources
	{
		public static Object Load(string path)
		{
			Object resource;
			return Engine.resources.TryGetValue(path, out resource) ? resource : null;
		}
	}

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public class SerializeField : Attribute { }

	public class HideInInspector : Attribute { }
}
