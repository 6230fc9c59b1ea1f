// Stand-in for the Unity engine (UnityEngine): the application, screen, input, time, resources and
// saved preferences that game.cs calls.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine {

	public enum RuntimePlatform { WindowsPlayer, Android, IPhonePlayer }

	public static class Application {
		public static RuntimePlatform platform = RuntimePlatform.WindowsPlayer;
		public static int loadedLevel;
		public static bool quit;
		static int levelToLoad = -1;

		// Takes effect at the end of the frame, when the host calls TakeLevelToLoad.
		public static void LoadLevel(int index) {
			levelToLoad = index;
		}

		// For the host: the level that this frame asked for, now loaded with the old scene gone; -1 for none.
		public static int TakeLevelToLoad() {
			int level = levelToLoad;
			levelToLoad = -1;
			if (level >= 0) {
				Console.WriteLine("LoadLevel: level " + level + " loaded");
				loadedLevel = level;
				GameObject.UnloadScene();
			}
			return level;
		}

		public static void OpenURL(string url) {
			Console.WriteLine("OpenURL: " + url);
		}

		public static void Quit() {
			Console.WriteLine("Application.Quit");
			quit = true;
		}
	}

	// The layout's size, so that GUI.matrix is the identity and mouse positions are layout units.
	public static class Screen {
		public static int width = 1024;
		public static int height = 768;
		public static bool lockCursor;
		public static bool showCursor = true;
	}

	public enum KeyCode { None, Escape }

	// The host sets the frame's key and press, which every GUI pass of the frame sees.
	public static class Input {
		public static KeyCode keyDown;
		public static bool mouseDown;

		public static bool GetKeyDown(KeyCode key) {
			return keyDown == key;
		}

		public static bool GetMouseButtonDown(int button) {
			return button == 0 && mouseDown;
		}
	}

	// The host advances them each frame.
	public static class Time {
		public static float deltaTime;
		public static float time;
		public static float timeScale = 1;
	}

	// Loads from the Resources folder copied beside the build output.
	public static class Resources {
		public static Object Load(string path, Type systemTypeInstance) {
			if (systemTypeInstance == typeof(Texture2D) && File.Exists(Path.Combine(AppContext.BaseDirectory, "Resources", path + ".png")))
				return new Texture2D { name = Path.GetFileName(path) };
			return null;
		}
	}

	// Kept in a small file, as on a device, so progress survives a restart. The setting
	// PLAYERPREFS_PATH gives its path, so that tests and runs stay apart.
	public static class PlayerPrefs {
		static string FilePath {
			get { return Environment.GetEnvironmentVariable("PLAYERPREFS_PATH") ?? "playerprefs.txt"; }
		}

		static Dictionary<string, int> Read() {
			Dictionary<string, int> values = new Dictionary<string, int>();
			if (File.Exists(FilePath))
				foreach (string line in File.ReadAllLines(FilePath))
					values[line.Split('=')[0]] = int.Parse(line.Split('=')[1]);
			return values;
		}

		public static bool HasKey(string key) {
			return Read().ContainsKey(key);
		}

		public static int GetInt(string key, int defaultValue = 0) {
			int value;
			return Read().TryGetValue(key, out value) ? value : defaultValue;
		}

		public static void SetInt(string key, int value) {
			Dictionary<string, int> values = Read();
			values[key] = value;
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, int> pair in values)
				lines.Add(pair.Key + "=" + pair.Value);
			File.WriteAllLines(FilePath, lines);
		}
	}
}
