// Stand-in for the Unity engine's player loop and its static services (Time, Input, Screen, Application,
// PlayerPrefs, Resources, Debug). EngineHost is the host's frame driver: the engine itself is not rebuilt,
// the host sets the input and the screen, builds the scene and runs the frames.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class EngineHost
	{
		internal static readonly List<GameObject> scene = new List<GameObject>();
		internal static readonly List<Object> destroyQueue = new List<Object>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static readonly List<Invocation> invokes = new List<Invocation>();

		internal class Invocation
		{
			public MonoBehaviour owner;
			public string method;
			public float at;
			public float repeat;
		}

		// Runs one frame of the given length: Start, FixedUpdate, Update, coroutines, Invoke, OnGUI, then
		// the pending destroys; the input's press and release edges last this one frame.
		public static void Frame(float seconds)
		{
			Time.frameCount++;
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;
			Time.timeSinceLevelLoad += Time.deltaTime;

			foreach (MonoBehaviour mb in Live())
				if (!mb.started)
				{
					mb.started = true;
					mb.Message("Start", null);
				}
			if (Time.timeScale > 0f)
				Send("FixedUpdate");
			Send("Update");

			foreach (Coroutine c in coroutines.ToArray())
				if (c.Alive && c.Due)
					c.Step();
			coroutines.RemoveAll(c => !c.Alive);

			foreach (Invocation i in invokes.ToArray())
				if (i.owner && Time.time >= i.at)
				{
					if (i.repeat > 0f)
						i.at += i.repeat;
					else
						invokes.Remove(i);
					i.owner.Message(i.method, null);
				}
			invokes.RemoveAll(i => !i.owner);

			Send("OnGUI");

			foreach (Object obj in destroyQueue.ToArray())
			{
				GameObject go = obj as GameObject;
				if (go != null)
				{
					go.MarkDestroyed();
					go.transform.parent = null;
				}
				else
				{
					obj.destroyed = true;
					((Component)obj).gameObject.components.Remove((Component)obj);
				}
			}
			destroyQueue.Clear();
			scene.RemoveAll(go => go.destroyed);
			Input.EndFrame();
		}

		// Runs frames of the given length until the seconds have passed.
		public static void Run(float seconds, float frame = 1f / 60f)
		{
			for (float t = 0f; t < seconds - 1e-4f; t += frame)
				Frame(frame);
		}

		// Clears the scene, time, input, PlayerPrefs and what Application recorded, between runs.
		public static void Reset()
		{
			scene.Clear();
			destroyQueue.Clear();
			coroutines.Clear();
			invokes.Clear();
			Time.frameCount = 0;
			Time.deltaTime = Time.time = Time.timeSinceLevelLoad = 0f;
			Time.timeScale = 1f;
			Input.Clear();
			PlayerPrefs.DeleteAll();
			Screen.width = 1280;
			Screen.height = 800;
			Application.platform = RuntimePlatform.LinuxPlayer;
			Application.loadedLevel = 0;
			Application.loadedLevelName = Application.openedURL = string.Empty;
			AudioListener.volume = 1f;
		}

		static IEnumerable<MonoBehaviour> Live()
		{
			return scene.ToArray().SelectMany(go => go.components.ToArray()).OfType<MonoBehaviour>()
				.Where(mb => mb && mb.enabled && mb.gameObject.activeInHierarchy);
		}

		static void Send(string message)
		{
			foreach (MonoBehaviour mb in Live())
				if (mb.started)
					mb.Message(message, null);
		}

		internal static void LogException(Exception e)
		{
			Console.Error.WriteLine(e.GetType().Name + ": " + e.Message);
		}
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
		public static float timeSinceLevelLoad { get; internal set; }
		public static int frameCount { get; internal set; }
		public static float timeScale = 1f;
		public static float fixedDeltaTime = 0.02f;
	}

	public enum KeyCode { PageUp, PageDown }

	// The host sets the input before a frame: the mouse in screen pixels from the bottom left.
	public static class Input
	{
		static readonly HashSet<KeyCode> keysHeld = new HashSet<KeyCode>();
		static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
		static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		static bool mouseHeld, mouseDown, mouseUp;

		public static Vector3 mousePosition;
		public static Vector3 acceleration;

		public static bool anyKey { get { return mouseHeld || keysHeld.Count > 0; } }

		public static bool GetMouseButton(int button) { return button == 0 && mouseHeld; }
		public static bool GetMouseButtonDown(int button) { return button == 0 && mouseDown; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && mouseUp; }
		public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }

		public static float GetAxis(string axisName)
		{
			float value;
			return axes.TryGetValue(axisName, out value) ? value : 0f;
		}

		// Host: holds or releases mouse button 0; the change is the down or up edge of the next frame.
		public static void SetMouseButton(bool held)
		{
			mouseDown = held && !mouseHeld;
			mouseUp = !held && mouseHeld;
			mouseHeld = held;
		}

		// Host: holds or releases a key.
		public static void SetKey(KeyCode key, bool held)
		{
			if (held && keysHeld.Add(key))
				keysDown.Add(key);
			if (!held)
				keysHeld.Remove(key);
		}

		// Host: sets an axis such as "Horizontal", from -1 to 1.
		public static void SetAxis(string axisName, float value)
		{
			axes[axisName] = value;
		}

		internal static void EndFrame()
		{
			mouseDown = mouseUp = false;
			keysDown.Clear();
		}

		internal static void Clear()
		{
			EndFrame();
			mouseHeld = false;
			keysHeld.Clear();
			axes.Clear();
			mousePosition = acceleration = Vector3.zero;
		}
	}

	public static class Screen
	{
		public static int width = 1280;
		public static int height = 800;
	}

	public enum RuntimePlatform { LinuxPlayer, Android }

	// Scenes are not written: LoadLevel records the level, and the host builds what it holds.
	public static class Application
	{
		public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
		public static int loadedLevel;
		public static string loadedLevelName = string.Empty;
		public static string openedURL = string.Empty;

		public static bool isPlaying { get { return true; } }

		public static void LoadLevel(string name)
		{
			loadedLevelName = name;
			Time.timeSinceLevelLoad = 0f;
		}

		public static void LoadLevel(int index)
		{
			loadedLevel = index;
			Time.timeSinceLevelLoad = 0f;
		}

		public static float GetStreamProgressForLevel(string levelName)
		{
			return 1f;
		}

		public static void OpenURL(string url)
		{
			openedURL = url;
		}
	}

	// Kept in memory for the run.
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();

		public static int GetInt(string key, int defaultValue = 0) { return prefs.TryGetValue(key, out object v) && v is int ? (int)v : defaultValue; }
		public static float GetFloat(string key, float defaultValue = 0f) { return prefs.TryGetValue(key, out object v) && v is float ? (float)v : defaultValue; }
		public static string GetString(string key, string defaultValue = "") { return prefs.TryGetValue(key, out object v) && v is string ? (string)v : defaultValue; }
		public static void SetInt(string key, int value) { prefs[key] = value; }
		public static void SetFloat(string key, float value) { prefs[key] = value; }
		public static void SetString(string key, string value) { prefs[key] = value; }
		public static void DeleteAll() { prefs.Clear(); }
	}

	public class TextAsset : Object
	{
		public string text { get; internal set; }
	}

	// A file under Resources/ beside the program loads as a TextAsset; any other name is missing art,
	// a blank placeholder GameObject of that name that is not in the scene.
	public static class Resources
	{
		public static Object Load(string path)
		{
			string dir = Path.Combine(AppContext.BaseDirectory, "Resources");
			string file = Directory.Exists(dir) ? Directory.GetFiles(dir, path + ".*").FirstOrDefault() : null;
			if (file != null)
				return new TextAsset { name = path, text = File.ReadAllText(file) };
			GameObject placeholder = new GameObject(path);
			EngineHost.scene.Remove(placeholder);
			return placeholder;
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}
}
