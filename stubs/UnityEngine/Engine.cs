// Stand-in for the Unity engine: the runtime that the host drives. It keeps the scene's objects,
// builds scenes and prefabs, and runs the frames: Start where due, FixedUpdate, the physics step,
// Update, OnGUI, then destroys and a pending scene load.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public static class Engine {
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<GameObject> doomed = new List<GameObject>();
		internal static Dictionary<string, Material> materials = new Dictionary<string, Material>();
		internal static Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
		internal static List<string> sceneNames = new List<string>();
		static List<Action> sceneBuilders = new List<Action>();
		static List<Component> pending = new List<Component>();
		static int building;
		static Dictionary<string, MethodInfo> messages = new Dictionary<string, MethodInfo>();
		internal static int level = -1;
		internal static int next = -1;
		internal static bool quit;

		// A clean world: no objects, scenes, prefabs, input or sign-in.
		public static void Reset() {
			objects.Clear();
			doomed.Clear();
			materials.Clear();
			prefabs.Clear();
			sceneNames.Clear();
			sceneBuilders.Clear();
			level = next = -1;
			quit = false;
			Input.Clear();
			GooglePlayGames.PlayGamesPlatform.Reset();
		}

		public static void Scene(string name, Action build) {
			sceneNames.Add(name);
			sceneBuilders.Add(build);
		}

		public static void Prefab(string name, Func<GameObject> build) {
			prefabs[name] = new GameObject(name, build);
		}

		// Loads a scene at once, by build index or name.
		public static void Load(string scene) {
			int index;
			Load(int.TryParse(scene, out index) ? index : sceneNames.IndexOf(scene));
		}

		public static void Frame() {
			StartDue();
			Run("FixedUpdate");
			Physics.Step();
			Run("Update");
			GUI.labels.Clear();
			Run("OnGUI");
			foreach(GameObject go in doomed.ToList())
				Kill(go);
			doomed.Clear();
			if(next >= 0) {
				int index = next;
				next = -1;
				Load(index);
			}
			Input.EndFrame();
		}

		// Start runs once, before a component's first Update or a click on it.
		internal static void StartDue() {
			foreach(MonoBehaviour b in All<MonoBehaviour>())
				if(!b.started && Live(b)) {
					b.started = true;
					Send(b, "Start");
				}
		}

		internal static GameObject Instantiate(GameObject prefab) {
			return Build(() => {
				GameObject go = prefab.build();
				go.name = prefab.name + "(Clone)";
				return go;
			});
		}

		internal static void Added(Component c) {
			if(building > 0)
				pending.Add(c);
			else
				Send(c, "Awake");
		}

		internal static void Send(Component c, string message, params object[] args) {
			string key = c.GetType().FullName + "." + message;
			MethodInfo m;
			if(!messages.TryGetValue(key, out m))
				messages[key] = m = c.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if(m != null)
				Call(m, c, args);
		}

		// As the engine does, an exception in a script is logged and the frame goes on.
		public static void Call(MethodInfo m, object target, object[] args) {
			try {
				m.Invoke(target, args);
			}
			catch(TargetInvocationException e) {
				Console.WriteLine("[error] " + e.InnerException.GetType().Name + ": " + e.InnerException.Message + " in " + target.GetType().Name + "." + m.Name);
			}
		}

		internal static bool Live(Component c) {
			return !c.destroyed && c.gameObject.activeInHierarchy && (!(c is Behaviour) || ((Behaviour)c).enabled);
		}

		// Components that exist now: objects made during a phase wait for the next frame.
		internal static List<T> All<T>() where T : Component {
			return objects.SelectMany(o => o.components).OfType<T>().ToList();
		}

		static void Run(string message) {
			foreach(MonoBehaviour b in All<MonoBehaviour>())
				if(b.started && Live(b))
					Send(b, message);
		}

		// The new objects' components all get Awake once the whole scene or prefab is built.
		static T Build<T>(Func<T> build) {
			List<Component> outer = pending;
			pending = new List<Component>();
			building++;
			T made = build();
			building--;
			List<Component> mine = pending;
			pending = outer;
			foreach(Component c in mine)
				Send(c, "Awake");
			return made;
		}

		static void Load(int index) {
			foreach(GameObject go in objects.ToList())
				if(!Root(go).keep)
					Kill(go);
			level = index;
			Console.WriteLine("[scene] " + index + " " + sceneNames[index]);
			Build(() => { sceneBuilders[index](); return 0; });
		}

		static GameObject Root(GameObject go) {
			return go.transform.parent == null ? go : Root(go.transform.parent.gameObject);
		}

		static void Kill(GameObject go) {
			go.destroyed = true;
			objects.Remove(go);
			foreach(Component c in go.components)
				c.destroyed = true;
			foreach(Transform child in go.transform.children)
				Kill(child.gameObject);
		}
	}
}
