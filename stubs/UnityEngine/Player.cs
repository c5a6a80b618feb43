// Stand-in for the Unity engine's player services: Application, Resources, PlayerPrefs, Debug, Time,
// Screen and Input. Input and Screen hold what the host feeds them; PlayerPrefs keeps ints and
// strings in memory, and in one file when the host names it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace UnityEngine
{
	/// <summary>
	/// Imitates Unity's player services for the host and tests: the clock, level loading and input
	/// change only through the internal Advance and EndFrame calls, never from the system clock or
	/// a device.
	/// </summary>
	public static class Application
	{
		public static string loadedLevelName { get; internal set; }
		public static int targetFrameRate { get; set; }

		/// <summary>Set by Quit(); the host stops when it sees it.</summary>
		public static bool quitRequested { get; private set; }

		public static void Quit()
		{
			quitRequested = true;
		}

		/// <summary>The level loads at the end of the frame.</summary>
		public static void LoadLevel(string name)
		{
			Engine.RequestLevel(name);
		}

		public static AsyncOperation LoadLevelAsync(string levelName)
		{
			AsyncOperation op = new AsyncOperation(levelName);
			Engine.loading.Add(op);
			return op;
		}

		internal static void Reset()
		{
			quitRequested = false;
			loadedLevelName = null;
		}
	}

	/// <summary>Progress rises a tenth a frame to 0.9, then the level loads.</summary>
	public class AsyncOperation
	{
		private readonly string level;
		private int steps;

		internal AsyncOperation(string level)
		{
			this.level = level;
			allowSceneActivation = true;
		}

		public bool allowSceneActivation { get; set; }
		public float progress { get; private set; }

		internal void Advance()
		{
			if (steps < 9)
			{
				steps++;
				progress = steps / 10f;
			}
			else if (allowSceneActivation)
			{
				progress = 1f;
				Engine.loading.Remove(this);
				Engine.RequestLevel(level);
			}
		}
	}

	public static class Resources
	{
		/// <summary>The prefab of Resources/&lt;path&gt;.txt, or null when there is none.</summary>
		public static Object Load(string path)
		{
			return Engine.LoadPrefab(path);
		}
	}

	public static class PlayerPrefs
	{
		private static readonly Dictionary<string, object> values = new Dictionary<string, object>();

		/// <summary>The host's save file; null keeps the prefs in memory only.</summary>
		public static string FilePath;

		public static int GetInt(string key, int defaultValue)
		{
			object value;
			return values.TryGetValue(key, out value) && value is int ? (int)value : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			values[key] = value;
		}

		public static string GetString(string key, string defaultValue)
		{
			object value;
			return values.TryGetValue(key, out value) && value is string ? (string)value : defaultValue;
		}

		public static void SetString(string key, string value)
		{
			values[key] = value;
		}

		public static bool HasKey(string key)
		{
			return values.ContainsKey(key);
		}

		public static void DeleteAll()
		{
			values.Clear();
		}

		public static void Save()
		{
			if (FilePath == null)
				return;
			StringBuilder text = new StringBuilder();
			foreach (KeyValuePair<string, object> pair in values)
				text.Append(pair.Value is int ? "i" : "s").Append('\t').Append(Escape(pair.Key)).Append('\t')
					.Append(Escape(pair.Value.ToString())).Append('\n');
			File.WriteAllText(FilePath, text.ToString());
		}

		/// <summary>Reads the host's save file, when there is one.</summary>
		public static void Load(string path)
		{
			FilePath = path;
			values.Clear();
			if (!File.Exists(path))
				return;
			foreach (string line in File.ReadAllLines(path))
			{
				string[] parts = line.Split('\t');
				if (parts.Length != 3)
					continue;
				string key = Unescape(parts[1]);
				string value = Unescape(parts[2]);
				if (parts[0] == "i")
					values[key] = int.Parse(value);
				else
					values[key] = value;
			}
		}

		private static string Escape(string s)
		{
			return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n");
		}

		private static string Unescape(string s)
		{
			StringBuilder text = new StringBuilder();
			for (int i = 0; i < s.Length; i++)
			{
				if (s[i] == '\\' && i + 1 < s.Length)
				{
					char next = s[++i];
					text.Append(next == 't' ? '\t' : next == 'n' ? '\n' : next);
				}
				else
					text.Append(s[i]);
			}
			return text.ToString();
		}
	}

	public static class Debug
	{
		/// <summary>What the scripts logged, newest last.</summary>
		public static readonly List<string> messages = new List<string>();

		public static void Log(object message)
		{
			if (messages.Count >= 4000)
				messages.RemoveRange(0, 2000);
			messages.Add(message == null ? "Null" : message.ToString());
		}
	}

	public static class Time
	{
		internal static double now;
		private static double real;
		private static int frames;

		public static float timeScale { get; set; }
		public static float deltaTime { get; private set; }

		public static float time
		{
			get { return (float)now; }
		}

		public static float realtimeSinceStartup
		{
			get { return (float)real; }
		}

		public static int frameCount
		{
			get { return frames; }
		}

		static Time()
		{
			timeScale = 1f;
		}

		internal static void Advance()
		{
			frames++;
			// Unlike Unity, whose deltaTime is the measured frame time, each frame here lasts
			// exactly Engine.Step times timeScale. realtimeSinceStartup ignores timeScale but is
			// also stepped by Engine.Step rather than read from a wall clock.
			deltaTime = Engine.Step * timeScale;
			now += deltaTime;
			real += Engine.Step;
		}

		internal static void Reset()
		{
			now = real = 0;
			frames = 0;
			deltaTime = 0;
			timeScale = 1f;
		}
	}

	public static class Screen
	{
		static Screen()
		{
			width = 1920;
			height = 1080;
		}

		/// <summary>
		/// Unlike Unity, where Screen.width and height are read-only and come from the display, the
		/// host sets them here; they start at 1920 by 1080.
		/// </summary>
		public static int width { get; set; }
		public static int height { get; set; }
	}

	public enum KeyCode
	{
		Escape
	}

	public enum TouchPhase
	{
		Began,
		Moved,
		Stationary,
		Ended,
		Canceled
	}

	public struct Touch
	{
		public Vector2 position { get; set; }
		public TouchPhase phase { get; set; }
	}

	public static class Input
	{
		private static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
		private static readonly List<Touch> touches = new List<Touch>();
		private static bool mouseHeld, mouseDown, mouseUp;

		public static Vector3 mousePosition { get; private set; }
		public static Vector3 acceleration { get; set; }

		public static int touchCount
		{
			get { return touches.Count; }
		}

		public static Touch GetTouch(int index)
		{
			return touches[index];
		}

		public static bool GetMouseButton(int button)
		{
			// Only button 0 is tracked here; Unity also reports buttons 1 and 2.
			return button == 0 && mouseHeld;
		}

		public static bool GetMouseButtonDown(int button)
		{
			return button == 0 && mouseDown;
		}

		public static bool GetMouseButtonUp(int button)
		{
			return button == 0 && mouseUp;
		}

		public static bool GetKeyDown(KeyCode key)
		{
			return keysDown.Contains(key);
		}

		/// <summary>Host and tests: the key goes down for the next frame.</summary>
		public static void PressKey(KeyCode key)
		{
			keysDown.Add(key);
		}

		/// <summary>Host and tests: the mouse button goes down at a point, for the next frame on.</summary>
		public static void PressMouse(Vector3 position)
		{
			mouseHeld = mouseDown = true;
			mousePosition = position;
		}

		public static void ReleaseMouse(Vector3 position)
		{
			mouseHeld = false;
			mouseUp = true;
			mousePosition = position;
		}

		internal static void EndFrame()
		{
			keysDown.Clear();
			touches.Clear();
			mouseDown = mouseUp = false;
		}

		internal static void Reset()
		{
			EndFrame();
			mouseHeld = false;
			mousePosition = Vector3.zero;
			acceleration = Vector3.zero;
		}
	}

	/// <summary>
	/// This stub has no members, unlike Unity's Random, which offers Range and value.
	/// </summary>
	public static class Random
	{
	}
}
