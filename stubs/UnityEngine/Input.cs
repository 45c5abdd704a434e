// Stand-in for the Unity engine: screen, input, application, saved prefs and time, as the host sets them.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine {
	public static class Screen {
		public static int width = 1280;
		public static int height = 720;
		public static int sleepTimeout;
	}

	public enum TouchPhase { Began, Stationary }

	public enum KeyCode { Escape }

	public enum RuntimePlatform { WindowsEditor, Android }

	public struct Touch {
		/// <summary>Pixels from the bottom left.</summary>
		public Vector2 position;
		public TouchPhase phase;
	}

	/// <summary>This frame's touches and keys, and the axes held, as the host sets them.</summary>
	public static class Input {
		public static Touch[] touches = new Touch[0];
		public static readonly List<string> keys = new List<string> ();
		public static readonly Dictionary<string, float> axes = new Dictionary<string, float> ();

		public static int touchCount { get { return touches.Length; } }

		public static Touch GetTouch (int index) { return touches[index]; }
		public static bool GetKeyDown (string name) { return keys.Contains (name); }
		public static bool GetKeyDown (KeyCode key) { return GetKeyDown (key.ToString ().ToLowerInvariant ()); }

		public static float GetAxis (string axisName) {
			float value;
			axes.TryGetValue (axisName, out value);
			return value;
		}
	}

	public static class Application {
		public static RuntimePlatform platform;
		public static string loadedLevelName = "";
		internal static string pendingLevel;

		/// <summary>The switch happens at the end of the frame.</summary>
		public static void LoadLevel (string name) { pendingLevel = name; }
		public static void OpenURL (string url) { Console.WriteLine ("open URL " + url); }

		public static void Quit () {
			Console.WriteLine ("quit");
			Engine.quit = true;
		}
	}

	/// <summary>Saved in memory, as text; a value read as another type than it was set with reads as that type where it parses.</summary>
	public static class PlayerPrefs {
		public static readonly SortedDictionary<string, string> saved = new SortedDictionary<string, string> (StringComparer.Ordinal);

		public static bool HasKey (string key) { return saved.ContainsKey (key); }
		public static void DeleteAll () { saved.Clear (); }
		public static void SetInt (string key, int value) { saved[key] = value.ToString (CultureInfo.InvariantCulture); }
		public static void SetString (string key, string value) { saved[key] = value; }

		public static string GetString (string key) {
			string value;
			return saved.TryGetValue (key, out value) ? value : "";
		}

		public static int GetInt (string key) {
			int value;
			int.TryParse (GetString (key), NumberStyles.Integer, CultureInfo.InvariantCulture, out value);
			return value;
		}

		public static float GetFloat (string key) {
			float value;
			float.TryParse (GetString (key), NumberStyles.Float, CultureInfo.InvariantCulture, out value);
			return value;
		}
	}

	public static class Time {
		public static float timeScale = 1;
		public static float time;
		public static float timeSinceLevelLoad;

		/// <summary>Frames last 0.02 s of game time.</summary>
		public static float deltaTime { get { return 0.02f * timeScale; } }
	}
}
