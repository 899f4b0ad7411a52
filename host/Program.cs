// The start: a console host that plays the engine player's part. It registers the scenes and
// prefabs, loads scene 0 (or the one named) and reads the player's input as commands from stdin.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Program {
	public static void Main(string[] args) {
		// The optional first argument picks the scene by build index or by name; Engine.Load tries
		// an integer first, so the default "0" opens the first registered scene, menu.
		Boot(args.Length > 0 ? args[0] : "0");
		string line;
		// Input stops at the end of stdin or once a script has called Application.Quit, which sets
		// Engine.quit.
		while(!Engine.quit && (line = Console.ReadLine()) != null)
			Run(line);
	}

	public static void Boot(string scene) {
		Engine.Reset();
		Scenes.Register();
		Engine.Load(scene);
		// The first frame is up before the player can touch anything.
		Engine.Frame();
	}

	public static void Run(string line) {
		// Words are split on spaces with empty entries dropped, so extra spacing is harmless;
		// blank lines and lines starting with # are skipped.
		string[] w = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if(w.Length == 0 || w[0].StartsWith("#"))
			return;
		switch(w[0]) {
		case "frames":
			// Stops early once a frame has quit, so no frames run after Application.Quit.
			for(int i = int.Parse(w[1]); i > 0 && !Engine.quit; i--)
				Engine.Frame();
			break;
		case "press":
			// The position is set before the press, so the frame that sees Mouse0 go down also
			// sees where it happened.
			Input.mousePosition = new Vector3(Num(w[1]), Num(w[2]), 0);
			Input.Press(KeyCode.Mouse0);
			Engine.Frame();
			break;
		case "drag":
			Input.mousePosition = new Vector3(Num(w[1]), Num(w[2]), 0);
			Engine.Frame();
			break;
		case "release":
			Input.Release(KeyCode.Mouse0);
			Engine.Frame();
			break;
		case "key":
			KeyCode key = Enum.Parse<KeyCode>(w[1]);
			Input.Press(key);
			Engine.Frame();
			// Press and release fall in two frames, so GetKeyDown is true only in the first and
			// GetKeyUp only in the second; the second frame is skipped when the key made the game
			// quit.
			Input.Release(key);
			if(!Engine.quit)
				Engine.Frame();
			break;
		case "click":
			// A third word is passed as one float argument, as a slider sends its value; without
			// it only parameterless methods match.
			Click(w[1], w.Length > 2 ? new object[] { Num(w[2]) } : new object[0]);
			break;
		case "set":
			// The object name may hold spaces: the last three words are script, field and value,
			// the rest is the name, so "set Best Sit Text text 5" sets Text.text on "Best Sit".
			Set(string.Join(" ", w.Skip(1).Take(w.Length - 4)), w[w.Length - 3], w[w.Length - 2], w[w.Length - 1]);
			break;
		case "place":
			// Split as in set: the last three words are x, y and z, so "place moon 1 2 3" puts
			// moon at (1, 2, 3).
			Named(string.Join(" ", w.Skip(1).Take(w.Length - 4))).transform.position = new Vector3(Num(w[w.Length - 3]), Num(w[w.Length - 2]), Num(w[w.Length - 1]));
			break;
		case "show":
			Show();
			break;
		default:
			Console.WriteLine("unknown command: " + line);
			break;
		}
	}

	static float Num(string s) {
		return float.Parse(s, CultureInfo.InvariantCulture);
	}

	static GameObject Named(string name) {
		GameObject go = GameObject.Find(name);
		if(!go)
			throw new ArgumentException("no active object " + name);
		return go;
	}

	// A button or slider: the first active script with that public method.
	static void Click(string method, object[] args) {
		// Any script not yet started gets Start first, so a click on something built in the last
		// frame sees its Start before the method; no frame runs after a click.
		Engine.StartDue();
		foreach(MonoBehaviour b in Engine.All<MonoBehaviour>().Where(Engine.Live)) {
			// Only methods declared on the script's own class match; objects are searched in
			// creation order, so when two scripts share a method name the earlier one wins.
			MethodInfo m = b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly);
			if(m != null && m.GetParameters().Length == args.Length) {
				// An exception inside the method is printed as an [error] line by Engine.Call
				// instead of ending the host.
				Engine.Call(m, b, args);
				return;
			}
		}
		Console.WriteLine("nothing to click: " + method);
	}

	// What the inspector would set on a script's public field.
	static void Set(string name, string script, string field, string value) {
		Component c = Named(name).components.First(x => x.GetType().Name == script);
		FieldInfo f = c.GetType().GetField(field);
		// The value is converted with the invariant culture, so "0.5" reads as a half on any
		// locale; the field must be a type Convert.ChangeType handles, such as a number, bool or
		// string.
		f.SetValue(c, Convert.ChangeType(value, f.FieldType, CultureInfo.InvariantCulture));
	}

	static void Show() {
		Console.WriteLine("scene " + Application.loadedLevel + " " + Application.loadedLevelName);
		Camera cam = Engine.All<Camera>().FirstOrDefault(Engine.Live);
		if(cam)
			Console.WriteLine("background " + cam.backgroundColor);
		// Only active objects print, in creation order; a rotation is added only when it is not
		// zero.
		foreach(GameObject go in Engine.objects.Where(o => o.activeInHierarchy))
			Console.WriteLine("  " + go.name + " " + go.transform.position + (go.transform.eulerAngles.magnitude > 0 ? " rot " + go.transform.eulerAngles : "")
				+ string.Concat(go.components.Select(c => c.Show()).Where(s => s != null).Select(s => " | " + s)));
		foreach(string label in GUI.labels)
			Console.WriteLine("label \"" + label + "\"");
		GameObject deity = GameObject.FindGameObjectWithTag("GOD");
		if(deity)
			Console.WriteLine("god:" + string.Concat(typeof(god).GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly).Where(f => f.FieldType.IsValueType)
				.Select(f => " " + f.Name + "=" + Convert.ToString(f.GetValue(deity.GetComponent<god>()), CultureInfo.InvariantCulture))));
		Console.WriteLine("prefs:" + string.Concat(PlayerPrefs.All.Select(p => " " + p.Key + "=" + p.Value)));
	}
}
