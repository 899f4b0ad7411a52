/*
 * Holds state that persists across scenes on one object tagged GOD, kept alive by
 * DontDestroyOnLoad. It carries the run counters, saved bests, settings, audio clips and music
 * source that the scene controllers read and write. Start loads bests and settings from
 * PlayerPrefs and zeroes the run counters; it is public so a restart can call it. Update advances
 * sit time, routes Escape, counts down the cookie boost and dance chain, keeps the ad countdown in
 * range and smooths frame time for the FPS overlay. ExecuteInEditMode makes these callbacks run in
 * the editor too.
 */
using UnityEngine;

[ExecuteInEditMode]

public class god : MonoBehaviour {
	public bool sitting = false;
	/// <summary>
	/// Grows only while sitting is true and gameOver is false.
	/// </summary>
	public float sitTime;
	public float sitTimeHigh;
	public float sitNinjaHS;
	public bool gameOver;
	public int kills;
	public int killsHigh;
	public int cookies;
	public int cookiesTotal;
	public bool showdown;
	public int killAni;
	public float killAniTimer;
	public float masterSFX;
	public float masterMusic;
	public float rSN;
	public float gSN;
	public float bSN;
	public float aSN;
	public int easterEgg;
	public int intersCount;
	public bool customNin;
	public bool triedMore;

	public bool didTut;
	public bool sat410s;
	public bool sat430s;
	public bool sat41m;
	public bool sat42m;
	public bool sat43m;
	public bool nin100;
	public bool easter;

	/// <summary>
	/// The game scene divides part of each enemy spawn gap by this value; Update drops it back to 1
	/// once cookieSpdCounter runs out.
	/// </summary>
	public float cookieSpeed;
	public float cookieSpdCounter;
	public bool BannerShowing;

	public int danceChain;
	public float danceTimer;

	public bool canPlay;
	/// <summary>
	/// Smoothed frame duration, which OnGUI shows as frames per second.
	/// </summary>
	float deltaTime;
	bool showFPS;

	/// <summary>
	/// Setting this true wipes every PlayerPrefs key on the next Update, after which it clears
	/// itself.
	/// </summary>
	public bool delPP;

	//SFX
	public AudioClip cookieSFX;
	public AudioClip hitSFX;
	public AudioClip hit2SFX;
	public AudioClip hit3SFX;
	public AudioClip hit4SFX;
	public AudioClip sdSwipeSFX;
	public AudioClip death1SFX;
	public AudioClip death2SFX;
	public AudioClip death3SFX;
	public AudioClip death4SFX;
	public AudioClip death5SFX;
	public AudioClip death6SFX;
	public AudioClip wood1SFX;
	public AudioClip wood2SFX;

	//OST
	public AudioClip menuMSC;
	public AudioClip gameMSC;
	public AudioClip cookieMSC;
	public AudioClip settingsMSC;
	public AudioClip creditsMSC;

	//VO
	public AudioClip tutVO1;
	public AudioClip tutVO2;
	public AudioClip tutVO3;
	public AudioClip tutVO4;
	public AudioClip tutVO5;
	public AudioClip tutVO6;

	/// <summary>
	/// Scene controllers swap this source's clip before loading a scene.
	/// </summary>
	public AudioSource ctrlMSC;

	void Awake() {
		DontDestroyOnLoad(gameObject);
		// The music controller is spawned only if its clone isn't found, so returning to a scene
		// doesn't add another.
		if(!GameObject.Find("Music Ctrl(Clone)"))
			Instantiate(Resources.Load("Music Ctrl"));

	}

	// Use this for initialization
	public void Start () {
		// Bests with no stored value read as 0; volumes default to 1, colour channels to 0.058,
		// alpha to 1 and the ad countdown to 3.
		sitTimeHigh = PlayerPrefs.GetFloat("sitTimeHigh");
		sitNinjaHS = PlayerPrefs.GetFloat("sitNinjaHS");
		killsHigh = PlayerPrefs.GetInt("killsHigh");
		cookiesTotal = PlayerPrefs.GetInt("cookiesTotal");
		masterSFX = PlayerPrefs.GetFloat("masterSFX", 1);
		masterMusic = PlayerPrefs.GetFloat("masterMusic", 1);
		rSN = PlayerPrefs.GetFloat("rSN", 0.058f);
		gSN = PlayerPrefs.GetFloat("gSN", 0.058f);
		bSN = PlayerPrefs.GetFloat("bSN", 0.058f);
		aSN = PlayerPrefs.GetFloat("aSN", 1);
		easterEgg = PlayerPrefs.GetInt("easterEgg");
		intersCount = PlayerPrefs.GetInt("intersCount", 3);
		// Resets only the per-run counters; achievement flags and the dance chain keep their
		// values.
		sitting = false;
		gameOver = false;
		killAni = 0;
		kills = 0;
		sitTime = 0;
		cookies = 0;
		cookieSpeed = 1;
		cookieSpdCounter = 0;
		showdown = false;
	}
	
	// Update is called once per frame
	void FixedUpdate () {
		// Inside FixedUpdate Time.deltaTime is the fixed step, so killAni returns to 0 after
		// killAniTimer seconds of physics time.
		killAniTimer -= Time.deltaTime;
		if(killAniTimer <= 0) {
			killAniTimer = 0f;
			killAni = 0;
		}
	}

	void Update() {
		if(sitting == true && !gameOver)
			sitTime += Time.deltaTime;

		// Escape quits from the first scene in the build and returns to the menu from any other
		// scene.
		if(Input.GetKeyDown(KeyCode.Escape) && Application.loadedLevel == 0)
			Application.Quit();
		else if(Input.GetKeyDown(KeyCode.Escape) && Application.loadedLevel != 0)
			Application.LoadLevel("menu");

		// While scene 0 is loaded Start runs every frame, so prefs are reread and the run counters
		// stay at zero.
		if(Application.loadedLevel == 0)
			Start();

		if(cookieSpdCounter > 0) {
			cookieSpdCounter -= Time.deltaTime;
		}
		else  {
			cookieSpdCounter = 0;
			cookieSpeed = 1f;
		}

		// After the run that showed an ad the count drops to -1 and comes back as 3; values above
		// 3 are cut to 3.
		if(intersCount < 0)
			intersCount = 3;

		if(intersCount > 3)
			intersCount = 3;

		// Moves the average a tenth of the way toward the new frame time: from 0.016, a 0.026 s
		// frame gives 0.017.
		deltaTime += (Time.deltaTime - deltaTime) * 0.1f;
		danceTimer -= Time.deltaTime;
		if(danceTimer <= 0) {
			danceChain = 0;
		}

		if(delPP) {
			PlayerPrefs.DeleteAll();
			delPP = false;
		}
	}

	public void PlayHitSFX() {
		// Integer Random.Range excludes the upper bound, so whichHit is 1–3; the clip plays at
		// this object's x and y, at z = -11, with the SFX volume.
		int whichHit = Mathf.RoundToInt(Random.Range(1,4));
		if(whichHit == 1)
			AudioSource.PlayClipAtPoint(hitSFX, new Vector3(this.transform.position.x, this.transform.position.y, -11f), masterSFX);
		else if(whichHit == 2)
			AudioSource.PlayClipAtPoint(hit3SFX, new Vector3(this.transform.position.x, this.transform.position.y, -11f), masterSFX);
		else if(whichHit == 3)
			AudioSource.PlayClipAtPoint(hit4SFX, new Vector3(this.transform.position.x, this.transform.position.y, -11f), masterSFX);
	}
	
	public void PlayDeathSFX() {
		// Same scheme with values 1–6, one for each death clip.
		int whichHit = Mathf.RoundToInt(Random.Range(1,7));
		if(whichHit == 1)
			AudioSource.PlayClipAtPoint(death1SFX, new Vector3(this.transform.position.x, this.transform.position.y, -11f), masterSFX);
		else if(whichHit == 2)
			AudioSource.PlayClipAtPoint(death2SFX, new Vector3(this.transform.position.x, this.transform.position.y, -11f), masterSFX);
		else if(whichHit == 3)
			AudioSource.PlayClipAtPoint(death3SFX, new Vector3(this.transform.position.x, this.transform.position.y, -11f), masterSFX);
		else if(whichHit == 4)
			AudioSource.PlayClipAtPoint(death4SFX, new Vector3(this.transform.position.x, this.transform.position.y, -11f), masterSFX);
		else if(whichHit == 5)
			AudioSource.PlayClipAtPoint(death5SFX, new Vector3(this.transform.position.x, this.transform.position.y, -11f), masterSFX);
		else if(whichHit == 6)
			AudioSource.PlayClipAtPoint(death6SFX, new Vector3(this.transform.position.x, this.transform.position.y, -11f), masterSFX);
	}

	public void SaveSettings() {
		PlayerPrefs.SetFloat("masterSFX", masterSFX);
		PlayerPrefs.SetFloat("masterMusic", masterMusic);
		PlayerPrefs.SetFloat("rSN", rSN);
		PlayerPrefs.SetFloat("gSN", gSN);
		PlayerPrefs.SetFloat("bSN", bSN);
	}

	float sitTimeCalculated(float time) {
		float myScoreRounded;
		myScoreRounded = (Mathf.RoundToInt(time * 10))/10f;
		return myScoreRounded;
		
	}
	
	public string TimeConvert(float theTime) {
		string theString = string.Empty;
		// Rounds to tenths first, then picks units: 3725.4 gives 1 hours, 62 - 60 = 2 mins and
		// 3725 - 3720 = 5 secs.
		if(sitTimeCalculated(theTime) < 60) {
			theString = sitTimeCalculated(theTime) + " secs";
		}
		
		else if(sitTimeCalculated(theTime) >= 60 && sitTimeCalculated(theTime) < 3600) {
			theString = "" + Mathf.FloorToInt(sitTimeCalculated(theTime)/60) + " mins " + (Mathf.FloorToInt(sitTimeCalculated(theTime)) - ((60)*Mathf.FloorToInt(sitTimeCalculated(theTime)/60))) + " secs";
		}
		
		else if(sitTimeCalculated(theTime) >= 3600) {
			theString = "" + (Mathf.FloorToInt(sitTimeCalculated(theTime)/3600)) + " hours " +
				(Mathf.FloorToInt(sitTimeCalculated(theTime)/60) - ((60)*Mathf.FloorToInt(sitTimeCalculated(theTime)/3600))) + " mins " +
					(Mathf.FloorToInt(sitTimeCalculated(theTime)) - ((60)*Mathf.FloorToInt(sitTimeCalculated(theTime)/60))) + " secs";
			
		}
		return theString;
	}

	// Turns the frame-rate text on and off; OnGUI draws it while it is on.
	public void FPS() {
		showFPS = !showFPS;
	}

	void OnGUI() {
		if(!showFPS)
			return;
		// The format drops decimals, so a smoothed 0.017 s shows as 59 fps.
		float fps = 1.0f/deltaTime;
		string text = string.Format("{0:0.} fps", fps);
		GUI.Label(new Rect(10, 10, 100, 20), text);
	}
}
