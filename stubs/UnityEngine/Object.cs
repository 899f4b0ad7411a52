// Stand-in for the Unity engine (no registry serves it): the object model, with only the members
// that the game's scripts and the host call.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public class Object {
		public string name;
		internal bool destroyed;

		// False for null or destroyed objects, as the engine's own test is.
		public static implicit operator bool(Object o) {
			return !ReferenceEquals(o, null) && !o.destroyed;
		}

		public static Object Instantiate(Object original) {
			return Engine.Instantiate((GameObject)original);
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			GameObject go = Engine.Instantiate((GameObject)original);
			go.transform.position = position;
			go.transform.eulerAngles = rotation.eulerAngles;
			return go;
		}

		public static void Destroy(Object o) {
			// The object goes at the end of the frame.
			if(o is GameObject)
				Engine.doomed.Add((GameObject)o);
		}

		public static void DontDestroyOnLoad(Object o) {
			((GameObject)o).keep = true;
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public Transform transform;
		internal bool active = true;
		internal bool keep;
		internal List<Component> components = new List<Component>();
		internal Func<GameObject> build;		// set on a prefab, which is not in the scene

		public GameObject(string name) {
			this.name = name;
			transform = new Transform();
			transform.gameObject = this;
			Engine.objects.Add(this);
		}

		internal GameObject(string name, Func<GameObject> build) {
			this.name = name;
			this.build = build;
		}

		public bool activeInHierarchy {
			get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value) {
			active = value;
		}

		public static GameObject Find(string name) {
			return Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
		}

		public static GameObject FindGameObjectWithTag(string tag) {
			return Engine.objects.FirstOrDefault(o => o.tag == tag && o.activeInHierarchy);
		}

		public static GameObject FindWithTag(string tag) {
			return FindGameObjectWithTag(tag);
		}

		public T AddComponent<T>() where T : Component, new() {
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			Engine.Added(c);
			return c;
		}

		public T GetComponent<T>() where T : class {
			return components.OfType<T>().FirstOrDefault();
		}

		public T GetComponentInChildren<T>() where T : class {
			return GetComponentsInChildren<T>().FirstOrDefault();
		}

		// Self first, then the children depth-first; inactive objects are left out.
		public T[] GetComponentsInChildren<T>() where T : class {
			List<T> found = new List<T>();
			Collect(found);
			return found.ToArray();
		}

		void Collect<T>(List<T> found) where T : class {
			if(!activeInHierarchy)
				return;
			found.AddRange(components.OfType<T>());
			foreach(Transform child in transform.children)
				child.gameObject.Collect(found);
		}
	}

	public class Component : Object {
		public GameObject gameObject;

		public Transform transform {
			get { return gameObject.transform; }
		}

		public T GetComponent<T>() where T : class {
			return gameObject.GetComponent<T>();
		}

		public T GetComponentInChildren<T>() where T : class {
			return gameObject.GetComponentInChildren<T>();
		}

		public T[] GetComponentsInChildren<T>() where T : class {
			return gameObject.GetComponentsInChildren<T>();
		}

		// What the host's show prints for this component; null prints nothing.
		internal virtual string Show() {
			return null;
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;
	}

	public class ExecuteInEditMode : Attribute {
	}

	public class Transform : Component {
		public Vector3 position;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Transform parent;
		internal List<Transform> children = new List<Transform>();
		Vector3 euler;

		// Kept within 0 to 360, as the engine gives them back.
		public Vector3 eulerAngles {
			get { return euler; }
			set { euler = new Vector3(Wrap(value.x), Wrap(value.y), Wrap(value.z)); }
		}

		public Vector3 forward {
			get {
				float x = euler.x * Mathf.Deg2Rad, y = euler.y * Mathf.Deg2Rad;
				return new Vector3((float)(Math.Cos(x) * Math.Sin(y)), (float)-Math.Sin(x), (float)(Math.Cos(x) * Math.Cos(y)));
			}
		}

		public void Rotate(Vector3 by) {
			eulerAngles = euler + by;
		}

		public void SetParent(Transform p) {
			parent = p;
			p.children.Add(this);
		}

		static float Wrap(float a) {
			return ((a % 360) + 360) % 360;
		}
	}
}
