// Stand-in for the Unity 4 engine (UnityEngine): the static services the scripts call (saved
// preferences, levels, quality, time, random numbers, the log, the screen) and coroutine waits.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine {

	// Kept in PlayerPrefs.txt in the working folder, one key=value a line, as the phone keeps them.
	public static class PlayerPrefs {
		const string FileName = "PlayerPrefs.txt";
		static Dictionary<string, string> prefs;

		static Dictionary<string, string> All {
			get {
				if (prefs == null) {
					prefs = File.Exists(FileName)
						? File.ReadAllLines(FileName).Where(l => l.Contains('=')).ToDictionary(l => l.Split('=', 2)[0], l => l.Split('=', 2)[1])
						: new Dictionary<string, string>();
				}
				return prefs;
			}
		}

		/// <summary>
		/// Writes the file on every set, where Unity holds changes in memory until Save or quit.
		/// </summary>
		static void Set (string key, string value) {
			All[key] = value;
			Save();
		}

		public static bool HasKey (string key) { return All.ContainsKey(key); }

		public static int GetInt (string key, int defaultValue = 0) {
			return All.TryGetValue(key, out string v) && int.TryParse(v, NumberStyles.Integer, CultureInfo.InvariantCulture, out int i) ? i : defaultValue;
		}

		public static string GetString (string key, string defaultValue = "") {
			return All.TryGetValue(key, out string v) ? v : defaultValue;
		}

		public static void SetInt (string key, int value) { Set(key, value.ToString(CultureInfo.InvariantCulture)); }
		public static void SetFloat (string key, float value) { Set(key, value.ToString(CultureInfo.InvariantCulture)); }
		public static void SetString (string key, string value) { Set(key, value); }

		public static void Save () {
			File.WriteAllLines(FileName, All.Select(p => p.Key + "=" + p.Value));
		}

		public static void DeleteAll () {
			All.Clear();
			Save();
		}
	}

	public enum RuntimePlatform { Android }

	public static class Application {
		/// <summary>
		/// Always Android here, where Unity reports the platform the game is running on.
		/// </summary>
		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
		public static int targetFrameRate;
		public static string loadedLevelName { get; internal set; }

		// The level loads at the end of the frame.
		public static void LoadLevel (string name) {
			Engine.pendingLevel = name;
		}

		public static AsyncOperation LoadLevelAsync (string name) {
			LoadLevel(name);
			return Engine.pendingAsync = new AsyncOperation();
		}

		public static void Quit () {
			Debug.Log("Application.Quit");
			Engine.QuitAsked = true;
		}
	}

	public enum QualityLevel { Fastest, Fast, Simple, Good, Beautiful, Fantastic }

	public static class QualitySettings {
		internal static int level = 3;

		public static QualityLevel currentLevel {
			get { return (QualityLevel)level; }
			set { level = (int)value; }
		}

		public static int GetQualityLevel () { return level; }

		public static void SetQualityLevel (int index, bool applyExpensiveChanges = true) {
			level = Math.Clamp(index, 0, 5);
		}
	}

	public static class Time {
		internal static double t;
		public static float time { get { return (float)t; } }
		public static float deltaTime;
		public static float timeScale = 1f;
	}

	public static class Random {
		static readonly System.Random random = new System.Random();

		// The maximum is excluded; the minimum comes back when both are equal.
		public static int Range (int min, int max) { return max <= min ? min : random.Next(min, max); }
		/// <summary>
		/// The maximum is never returned here, where Unity's float Range can return it.
		/// </summary>
		public static float Range (float min, float max) { return min + (float)random.NextDouble() * (max - min); }
	}

	public static class Debug {
		public static void Log (object message) { Console.WriteLine(message); }
		public static void LogWarning (object message) { Console.WriteLine("Warning: " + message); }
		public static void LogError (object message) { Console.WriteLine("Error: " + message); }
	}

	public static class Screen {
		/// <summary>
		/// A fixed 800, where Unity gives the real screen width in pixels.
		/// </summary>
		public static int width = 800;
	}

	public static class AudioListener {
		public static bool pause;
	}

	public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }

	public static class GUI {
		// Host side: the text of the box drawn last.
		public static string lastBox;

		public static void Box (Rect position, string text) { lastBox = text; }
	}

	// Editor drawing: nothing is drawn here.
	public static class Gizmos {
		public static Color color;

		public static void DrawWireSphere (Vector3 center, float radius) { }
	}

	public class WaitForSeconds {
		internal float seconds, until;

		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	public class AsyncOperation {
		public bool isDone;
		public float progress;
	}

	public class Coroutine {
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal object wait;
		internal int frame;
	}
}
