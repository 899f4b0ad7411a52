// Stand-in for the Unity engine: what is seen and heard. Art and sounds are blank placeholders
// with the asset's name; a sound played prints one tagged line.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace UnityEngine {
	public class Material : Object {
		public Color color = Color.white;
		internal Renderer owner;		// set on a renderer's own copy

		public Material(string name) {
			this.name = name;
		}

		public Material(Material source) {
			name = source.name;
			color = source.color;
		}

		public void SetColor(string property, Color c) {
			if(property == "_Color")
				color = c;
		}

		public override string ToString() {
			return color.Equals(Color.white) ? name : name + " " + color;
		}
	}

	public class Sprite : Object {
		public Sprite(string name) {
			this.name = name;
		}
	}

	public class Renderer : Behaviour {
		Material[] mats = new Material[0];

		// Copies made by the getters below; the engine keeps each until it is destroyed.
		internal static int copies;

		// The getter gives this renderer its own copy of each material, as the engine does, and a
		// new array: a change shows only once the array is set back.
		public Material[] materials {
			get {
				for(int i = 0; i < mats.Length; i++)
					mats[i] = Own(mats[i]);
				return (Material[])mats.Clone();
			}
			set { mats = (Material[])value.Clone(); }
		}

		public Material[] sharedMaterials {
			get { return (Material[])mats.Clone(); }
		}

		// The getter gives this renderer its own copy of the first material.
		public Material material {
			get { return mats[0] = Own(mats[0]); }
			set { mats[0] = value; }
		}

		Material Own(Material m) {
			if(m.owner == this)
				return m;
			copies++;
			return new Material(m) { owner = this };
		}

		internal override string Show() {
			return (enabled ? "" : "hidden ") + "[" + string.Join(", ", mats.Select(m => m.ToString())) + "]";
		}
	}

	public class SpriteRenderer : Renderer {
		public Color color = Color.white;
		public Sprite sprite;

		internal override string Show() {
			return base.Show() + " sprite " + (sprite ? sprite.name : "none") + " alpha " + color.a.ToString("0.##", CultureInfo.InvariantCulture);
		}
	}

	public class TextMesh : Component {
		public string text = "";

		internal override string Show() {
			return "\"" + text + "\"";
		}
	}

	public class Terrain : Behaviour {
		internal override string Show() {
			return enabled ? "terrain" : "terrain off";
		}
	}

	public class Animator : Behaviour {
		public float speed = 1;
		Dictionary<string, bool> bools = new Dictionary<string, bool>();

		public void SetBool(string name, bool value) {
			bools[name] = value;
		}

		internal override string Show() {
			return "anim:" + string.Concat(bools.Where(b => b.Value).Select(b => " " + b.Key));
		}
	}

	public class AudioClip : Object {
		public AudioClip(string name) {
			this.name = name;
		}
	}

	public class AudioSource : Behaviour {
		public AudioClip clip;
		public float pitch = 1;
		float vol = 1;
		bool playing;

		// Kept within 0 to 1, as the engine does.
		public float volume {
			get { return vol; }
			set { vol = Mathf.Clamp01(value); }
		}

		public void Play() {
			playing = true;
			Played(clip, vol);
		}

		public void Stop() {
			playing = false;
		}

		public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume) {
			Played(clip, volume);
		}

		static void Played(AudioClip clip, float volume) {
			Console.WriteLine("[sound] " + (clip ? clip.name : "none") + " volume " + volume.ToString("0.##", CultureInfo.InvariantCulture));
		}

		internal override string Show() {
			return (playing ? "playing " : "stopped ") + (clip ? clip.name : "none") + " volume " + vol.ToString("0.##", CultureInfo.InvariantCulture) + " pitch " + pitch.ToString("0.##", CultureInfo.InvariantCulture);
		}
	}
}
