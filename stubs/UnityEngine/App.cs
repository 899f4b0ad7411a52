// Stand-in for the Unity engine: the application, input, time, saved prefs, resources, the debug
// log and GUI labels. What a player would see outside the scene prints one tagged line.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine {
	public enum KeyCode { None, Backspace, Escape, Q, Mouse0 }

	public static class Application {
		public static int targetFrameRate;

		public static int loadedLevel {
			get { return Engine.level; }
		}

		public static string loadedLevelName {
			get { return Engine.sceneNames[Engine.level]; }
		}

		// The load happens at the end of the frame.
		public static void LoadLevel(int index) {
			Engine.next = index;
		}

		public static void LoadLevel(string name) {
			Engine.next = Engine.sceneNames.IndexOf(name);
		}

		public static void OpenURL(string url) {
			Console.WriteLine("[url] " + url);
		}

		public static void Quit() {
			Console.WriteLine("[quit]");
			Engine.quit = true;
		}

		// Writes a blank 1 x 1 PNG.
		public static void CaptureScreenshot(string path) {
			File.WriteAllBytes(path, Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAAC0lEQVR4nGNgAAIAAAUAAXpeqz8AAAAASUVORK5CYII="));
			Console.WriteLine("[screenshot] " + path);
		}
	}

	public static class Time {
		public static float deltaTime {
			get { return 0.02f; }
		}
	}

	// The host presses and releases keys; mouse button 0 is KeyCode.Mouse0.
	public static class Input {
		public static Vector3 mousePosition;
		static HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();

		public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return up.Contains(key); }
		public static bool GetMouseButton(int button) { return button == 0 && held.Contains(KeyCode.Mouse0); }
		public static bool GetMouseButtonUp(int button) { return button == 0 && up.Contains(KeyCode.Mouse0); }

		internal static void Press(KeyCode key) {
			held.Add(key);
			down.Add(key);
		}

		internal static void Release(KeyCode key) {
			held.Remove(key);
			up.Add(key);
		}

		internal static void EndFrame() {
			down.Clear();
			up.Clear();
		}

		internal static void Clear() {
			held.Clear();
			EndFrame();
			mousePosition = new Vector3();
		}
	}

	// Kept in a text file in the working directory, one key=value a line.
	public static class PlayerPrefs {
		const string file = "PlayerPrefs.txt";
		static Dictionary<string, string> prefs;

		internal static Dictionary<string, string> All {
			get {
				if(prefs == null)
					prefs = File.Exists(file) ? File.ReadAllLines(file).Select(l => l.Split('=', 2)).ToDictionary(p => p[0], p => p[1]) : new Dictionary<string, string>();
				return prefs;
			}
		}

		public static float GetFloat(string key, float defaultValue = 0) {
			return All.ContainsKey(key) ? float.Parse(All[key], CultureInfo.InvariantCulture) : defaultValue;
		}

		public static int GetInt(string key, int defaultValue = 0) {
			return All.ContainsKey(key) ? int.Parse(All[key], CultureInfo.InvariantCulture) : defaultValue;
		}

		public static void SetFloat(string key, float value) {
			Set(key, value.ToString("R", CultureInfo.InvariantCulture));
		}

		public static void SetInt(string key, int value) {
			Set(key, value.ToString(CultureInfo.InvariantCulture));
		}

		public static void DeleteAll() {
			All.Clear();
			Save();
		}

		static void Set(string key, string value) {
			All[key] = value;
			Save();
		}

		static void Save() {
			File.WriteAllLines(file, All.Select(p => p.Key + "=" + p.Value));
		}
	}

	public static class Resources {
		// The prefab the host registered under this name, or null.
		public static Object Load(string path) {
			GameObject prefab;
			return Engine.prefabs.TryGetValue(path, out prefab) ? prefab : null;
		}

		// One shared placeholder material per name.
		public static Object Load(string path, Type type) {
			if(type != typeof(Material))
				return Load(path);
			Material m;
			if(!Engine.materials.TryGetValue(path, out m))
				Engine.materials[path] = m = new Material(path);
			return m;
		}
	}

	public static class Debug {
		public static void Log(object message) {
			Console.WriteLine("[log] " + message);
		}

		// Nothing is drawn here.
		public static void DrawRay(Vector3 start, Vector3 dir, Color color, float duration, bool depthTest) {
		}
	}

	public struct Rect {
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height) {
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
	}

	// The labels drawn in this frame's OnGUI; the host's show prints them.
	public static class GUI {
		internal static List<string> labels = new List<string>();

		public static void Label(Rect position, string text) {
			labels.Add(text);
		}
	}
}
