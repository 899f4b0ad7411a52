// The scenes and prefabs, built in code in place of the engine's scene files: just the objects,
// names, tags, components, child order, material slots and inspector fields that the scripts look
// up or use. Art and sounds are blank placeholders with the asset's name.
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes {
	/// <summary>
	/// Build indexes follow registration order: menu 0, game 1, settings 2, tutorial 3, credits 4,
	/// more 5, trailer 6, so LoadLevel(int) calls and the host's scene argument depend on this
	/// order.
	/// </summary>
	public static void Register() {
		Engine.Scene("menu", Menu);
		Engine.Scene("game", Game);
		Engine.Scene("settings", Settings);
		Engine.Scene("tutorial", Tutorial);
		Engine.Scene("credits", Credits);
		Engine.Scene("more", More);
		Engine.Scene("trailer", Trailer);

		// A prefab keeps only its builder; each Instantiate runs it again and adds "(Clone)" to
		// the name, so clones never share objects.
		Engine.Prefab("GOD", God);
		Engine.Prefab("Music Ctrl", () => {
			GameObject go = Obj("Music Ctrl");
			go.AddComponent<AudioSource>();
			go.AddComponent<musicController>();
			// Engine.Load spares only objects whose root has been marked with DontDestroyOnLoad.
			go.AddComponent<dontDestroy>();
			return go;
		});
		Engine.Prefab("Baddy", Baddy);
		Engine.Prefab("BaddyMenu", () => {
			GameObject go = Obj("BaddyMenu");
			go.AddComponent<eneMenu>();
			go.AddComponent<Rigidbody>();
			return go;
		});
		Engine.Prefab("Cookie", () => {
			GameObject go = Obj("Cookie");
			go.AddComponent<cookieController>();
			Rend<Renderer>(go, "cookie");
			Box(go, 0.5f, 0.5f, 0.5f).isTrigger = true;
			return go;
		});
		Engine.Prefab("kill", () => {
			// The killer tag is on the kill ball itself, so a lookup by that tag finds these
			// clones.
			GameObject go = Obj("kill", tag: "killer");
			go.AddComponent<killBall>();
			Box(go, 0.3f, 0.3f, 0.6f).isTrigger = true;
			return go;
		});
		Engine.Prefab("NinjaStar", () => {
			GameObject go = Obj("NinjaStar");
			Rend<SpriteRenderer>(go, "star");
			return go;
		});
	}

	static GameObject God() {
		GameObject go = Obj("GOD", tag: "GOD");
		god sun = go.AddComponent<god>();
		// Each public AudioClip field of god gets a clip named after the field, so none of the
		// sounds is null.
		foreach(FieldInfo f in typeof(god).GetFields())
			if(f.FieldType == typeof(AudioClip))
				f.SetValue(sun, new AudioClip(f.Name));
		// These assignments run before god's Awake, since Engine.Build holds back Awake until the
		// whole builder has returned.
		sun.ctrlMSC = go.AddComponent<AudioSource>();
		go.AddComponent<GoogleMobileAdsDemoScript>();
		return go;
	}

	// Children: the body (three material slots and the Animator), then the two hearts.
	static GameObject Baddy() {
		GameObject go = Obj("Baddy");
		go.AddComponent<eneContoller>();
		go.AddComponent<Rigidbody>();
		Box(go, 0.6f, 1.2f, 1f);
		GameObject body = Obj("Body", go);
		// The slot order is kept: materials[0] is the tunic, [1] the skin and [2] the eyes.
		Rend<Renderer>(body, "Ene Tunic", "skin", "eyeUV");
		body.AddComponent<Animator>();
		for(int i = 1; i <= 2; i++)
			Rend<SpriteRenderer>(Obj("Heart " + i, go), "heart").enabled = false;
		return go;
	}

	static void Menu() {
		Camera();
		GameObject menu = Obj("Menu");
		menu.AddComponent<menuControl>();
		Obj("Best Sit", menu).AddComponent<Text>();
		Obj("GPGS").AddComponent<GPGS>();
		// The two pieces sit on the button at (0, 3, 0), hidden and kinematic.
		GameObject button = Obj("Play Button", null, 0, 3, 0);
		button.AddComponent<Image>();
		button.AddComponent<buttonController>();
		for(int i = 1; i <= 2; i++) {
			GameObject piece = Obj("Piece " + i, button, 0, 3, 0);
			piece.AddComponent<Image>().enabled = false;
			piece.AddComponent<Rigidbody>().isKinematic = true;
		}
		GameObject adFree = Obj("Ad Free Button", null, 0, -3, 0);
		adFree.AddComponent<Image>();
		adFree.AddComponent<adButt>();
		// The menu's Player has nothing but its tag and a position at z 10.
		Obj("Player", tag: "Player", z: 10);
		Obj("moon", null, 3, 3, 20).AddComponent<rotate>();
	}

	static void Game() {
		Camera();
		GameObject terrain = Obj("Terrain");
		// The terrain carries the game controller, the terrain components and a 30 x 20 x 1 box.
		gameController gc = terrain.AddComponent<gameController>();
		terrain.AddComponent<Terrain>();
		terrain.AddComponent<unTerrain>();
		Box(terrain, 30, 20, 1);
		// Each Label is a separate root object; the controller gets its references here, as the
		// inspector would set them.
		gc.sitScore = Label("Sit Score", "");
		gc.game = Label("Game Over", "Game Over");
		gc.scoreCredits = Label("Score Credits", "");
		gc.tryAgainButton = Obj("Try Again");
		gc.tryAgainButton.AddComponent<Image>();
		gc.mainMenuButton = Obj("Main Menu");
		gc.mainMenuButton.AddComponent<Image>();

		// Obj's arguments after the name are parent, x, y, z and tag; null leaves the player at
		// the root.
		GameObject player = Obj("Player", null, 0, 0.5f, -8, "Player");
		player.AddComponent<playerControls>();
		Box(player, 0.6f, 1.2f, 0.6f);
		// Positions are absolute, so a child is given its parent's coordinates rather than an
		// offset.
		Rend<Renderer>(Obj("Hero", player, 0, 0.5f, -8), "Hero Tunic", "skin", "eyeUV");
		GameObject anim = Obj("100kAnimV2", null, 0, 0.5f, -8);
		anim.AddComponent<Animator>();
		anim.AddComponent<playerAnim>();
		GameObject killText = Obj("killText");
		gc.slain = killText.AddComponent<TextMesh>();
		// The kill text's renderer starts disabled, so it is hidden until turned on.
		Rend<Renderer>(killText, "font").enabled = false;
		Label("Kanji", "kanji").gameObject.AddComponent<showKanji>();
		GameObject log = Obj("Log", null, 0, 0.2f, -8);
		Rend<Renderer>(log, "log");
		log.AddComponent<logControls>();
		GameObject backdrop = Obj("Backdrop", null, 0, 0, 5);
		Rend<Renderer>(backdrop, "backdrop");
		backdrop.AddComponent<unRender>();
		Obj("moon", null, 3, 3, 20).AddComponent<rotate>();
	}

	// Children in order: five sliders (music, SFX, R, G, B), then eight texts.
	static void Settings() {
		GameObject settings = Obj("Settings");
		settings.AddComponent<settingsController>();
		foreach(string s in new[] { "Music", "SFX", "R", "G", "B" })
			Obj(s + " Slider", settings).AddComponent<Slider>();
		// The texts follow the sliders, so child indexes 5 to 12 are the labels.
		foreach(string s in new[] { "Music", "SFX", "R", "G", "B", "Best Sit", "Kills", "Cookies" })
			Obj(s + " Label", settings).AddComponent<Text>();
		// A separate root Hero with a single tunic slot, outside the Settings hierarchy.
		Rend<Renderer>(Obj("Hero"), "Hero Tunic");
	}

	static void Tutorial() {
		GameObject go = Obj("Tutorial");
		tutController tut = go.AddComponent<tutController>();
		// The tutorial's image, audio source and six materials are its inspector fields, filled
		// here.
		tut.self = go.AddComponent<Image>();
		tut.AS = go.AddComponent<AudioSource>();
		tut.mat1 = new Material("tut1");
		tut.mat2 = new Material("tut2");
		tut.mat3 = new Material("tut3");
		tut.mat4 = new Material("tut4");
		tut.mat5 = new Material("tut5");
		tut.mat6 = new Material("tut6");
	}

	static void Credits() {
		Label("CredText", "Credits");
		Obj("Credits").AddComponent<creditsController>();
	}

	static void More() {
		Obj("More").AddComponent<moreController>();
	}

	static void Trailer() {
		// The trailer makes its own GOD, which Engine.Instantiate names "GOD(Clone)" but which
		// keeps the GOD tag.
		Object.Instantiate(Resources.Load("GOD"));
		Obj("Screen Recorder").AddComponent<ScreenRecorder>().maxFrames = 3;
		GameObject player = Obj("Player", null, 0, 0.5f, -8, "Player");
		player.AddComponent<playerTrailerControls>();
		Box(player, 0.6f, 1.2f, 0.6f);
		player.AddComponent<Animator>();
		playerTrailerAnim anim = player.AddComponent<playerTrailerAnim>();
		// The trailer animator starts with action "running" and actCond already true.
		anim.action = "running";
		anim.actCond = true;
		foreach(string part in new[] { "Hat", "Belt", "Body" })
			Rend<Renderer>(Obj(part, player, 0, 0.5f, -8), "Hero Tunic", "skin", "eyeUV");
		for(int i = 1; i <= 4; i++) {
			// x = i - 2.5 spreads the four sprites at -1.5, -0.5, 0.5 and 1.5, all at y 2 and z
			// -8.
			GameObject sprite = Obj("New Sprite (" + i + ")", null, i - 2.5f, 2, -8);
			Rend<SpriteRenderer>(sprite, "sprite");
			sprite.AddComponent<alphTime>().newSprite = new Sprite("newSprite");
		}
	}

	static void Camera() {
		// The camera is tagged MainCamera and sits at z -11, lower than any other z the scenes
		// use.
		Obj("Main Camera", null, 0, 0, -11, "MainCamera").AddComponent<Camera>();
	}

	static GameObject Obj(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0, string tag = "Untagged") {
		GameObject go = new GameObject(name);
		// Every object gets a tag, "Untagged" by default, since the tag lookups compare strings.
		go.tag = tag;
		go.transform.position = new Vector3(x, y, z);
		if(parent != null)
			go.transform.SetParent(parent.transform);
		return go;
	}

	static Text Label(string name, string text) {
		Text t = Obj(name).AddComponent<Text>();
		t.text = text;
		return t;
	}

	static T Rend<T>(GameObject go, params string[] materials) where T : Renderer, new() {
		T r = go.AddComponent<T>();
		// The names give the slots in order; Resources.Load makes one shared material per name, so
		// every "skin" slot holds the same object.
		r.materials = System.Array.ConvertAll(materials, m => (Material)Resources.Load(m, typeof(Material)));
		return r;
	}

	static Collider Box(GameObject go, float x, float y, float z) {
		// Box returns the collider so callers can make it a trigger.
		Collider c = go.AddComponent<Collider>();
		c.size = new Vector3(x, y, z);
		return c;
	}
}
