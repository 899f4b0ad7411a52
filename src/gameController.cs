/*
 * Runs one play session in the game scene. It spawns enemies and cookies on countdown timers and
 * keeps the sit-time, kill and end-of-run UI current. At game over it saves bests to PlayerPrefs
 * and reports scores and achievements through Google Play Games. It reads and writes its tuning
 * and run state on the god object, which Awake creates if missing and Start then finds by tag.
 * Update relies on the sun, addy and defMaterial references that Start sets.
 */
using UnityEngine;
using UnityEngine.UI;

public class gameController : MonoBehaviour {
	
	public float timer;
	public float cookieTimer;
	public Text sitScore;
	public Text game;
	public Text scoreCredits;
	public GameObject tryAgainButton;
	public GameObject mainMenuButton;
	public TextMesh slain;
	Material defMaterial;
	public bool doInters;

	public float difficulty1;
	god sun;
	GoogleMobileAdsDemoScript addy;

	bool countedKills;

	/// <summary>
	/// Creates the god object from the GOD resource only when none exists, so reloading this scene
	/// doesn't stack copies.
	/// </summary>
	void Awake() {
		if(!GameObject.FindGameObjectWithTag("GOD"))
			Instantiate(Resources.Load("GOD"));

	}

	// Use this for initialization
	void Start () {
		// First enemy comes after 1–2 seconds and first cookie after 1–11 seconds.
		timer = Random.value * 1f + 1f;
		cookieTimer = Random.value * 10f + 1f;
		GameObject deity = GameObject.FindGameObjectWithTag("GOD");
		sun = deity.GetComponent<god>();
		addy = deity.GetComponent<GoogleMobileAdsDemoScript>();

		gameObject.AddComponent<mouseController>();
		defMaterial = (Material)Resources.Load("Hero Tunic", typeof(Material));
		sun.canPlay = true;
		addy.LoadInterstitial();
		countedKills = false;
		// Each run uses one step of the interstitial countdown; game over shows the ad while it is
		// 0, and god.Update resets values outside 0–3 to 3.
		sun.intersCount--;

	}
	
	// Update is called once per frame
	void Update () {
		// Reapplies god's tunic colour to the shared material every frame, so colour changes show
		// without a reload.
		defMaterial.color = new Color(sun.rSN,sun.gSN,sun.bSN,sun.aSN);

		if(Input.GetKeyUp(KeyCode.Backspace))
			MainMenu();

		// kills/5 is integer division: 3 cookies, 48 s sitting and 12 kills give 6 + (48 + 2)/12 ≈
		// 10.17.
		float creditScore = (2*sun.cookies) + (( sun.sitTime + (sun.kills/5) )/12);
		scoreCredits.text = "Sit Time: " + sun.TimeConvert(sun.sitTime) + " / " + sun.TimeConvert(sun.sitTimeHigh);

		// Sit time is rounded to tenths, then split by unit; 75.3 s shows as 1 mins 15 secs, the
		// same text god.TimeConvert builds.
		if(sitTimeCalculated(sun.sitTime) < 60) {
			sitScore.text = string.Empty + sitTimeCalculated(sun.sitTime) + " secs";
		}
		
		else if(sitTimeCalculated(sun.sitTime) >= 60 && sitTimeCalculated(sun.sitTime) < 3600) {
			sitScore.text = string.Empty + Mathf.FloorToInt(sitTimeCalculated(sun.sitTime)/60) + " mins " + (Mathf.FloorToInt(sitTimeCalculated(sun.sitTime)) - ((60)*Mathf.FloorToInt(sitTimeCalculated(sun.sitTime)/60))) + " secs";
		}

		else if(sitTimeCalculated(sun.sitTime) >= 3600) {
			sitScore.text = string.Empty + (Mathf.FloorToInt(sitTimeCalculated(sun.sitTime)/3600)) + " hours " +
				(Mathf.FloorToInt(sitTimeCalculated(sun.sitTime)/60) - ((60)*Mathf.FloorToInt(sitTimeCalculated(sun.sitTime)/3600))) + " mins " +
				(Mathf.FloorToInt(sitTimeCalculated(sun.sitTime)) - ((60)*Mathf.FloorToInt(sitTimeCalculated(sun.sitTime)/60))) + " secs";
				
			}

		slain.text = string.Empty + sun.kills;

		if(sun.sitting == true) {
			sitScore.enabled = true;
		}

		else if(sun.sitting == false) {
			sitScore.enabled = false;
		}

		// Spawn timers only count down before game over.
		if(sun.gameOver == false) {
			game.enabled = false;
			scoreCredits.enabled = false;
			tryAgainButton.SetActive(false);
			mainMenuButton.SetActive(false);
			timer -= Time.deltaTime;
			cookieTimer -= Time.deltaTime;
		}

		if(timer <= 0) {
			CreateEne();
			// Next gap is up to (2 - difficulty1) random seconds plus 0.7–1.5 s divided by
			// cookieSpeed; a cookieSpeed of 2 halves that second part.
			timer = (Random.value*(2 - difficulty1)) + (Random.Range(0.7f, 1.5f) * (1/sun.cookieSpeed));
		}

		if(cookieTimer <= 0) {
				CreateCookie();
			cookieTimer = Random.value*75 + 10f;	
		}

		// Runs on every frame while gameOver holds; the sit record is written only when beaten,
		// and countedKills keeps the kill total from being added again.
		if(sun.gameOver == true) {
			PlayerPrefs.SetInt("intersCount", sun.intersCount);
			if(sun.intersCount == 0)
				addy.ShowInterstitial();
			game.enabled = true;
			scoreCredits.enabled = true;
			tryAgainButton.SetActive(true);
			mainMenuButton.SetActive(true);

			if(sun.sitTime > sun.sitTimeHigh) {
				sun.sitTimeHigh = sun.sitTime;
				PlayerPrefs.SetFloat("sitTimeHigh", sun.sitTimeHigh);
				// The leaderboard value is the best sit in milliseconds; the callback result is
				// ignored.
				GooglePlayGames.PlayGamesPlatform.Instance.ReportScore(ConvertToMilisecs(), "LEADERBOARD_LONGEST_SIT_ID", 
					(bool success) => {
					});
			}

			if(sun.kills > 0 && !countedKills) {
				sun.killsHigh += sun.kills;
				PlayerPrefs.SetInt("killsHigh", sun.killsHigh);
				GooglePlayGames.PlayGamesPlatform.Instance.ReportScore(sun.killsHigh, "LEADERBOARD_TOTAL_DISPATCHED_ID",
					(bool success) => {
						if (success) {
						}
					});
				countedKills = true;
			}

			if(creditScore > sun.sitNinjaHS) {
				sun.sitNinjaHS = creditScore;
				PlayerPrefs.SetFloat("sitNinjaHS", sun.sitNinjaHS);
			}

			if(sun.cookies > 0) {
				PlayerPrefs.SetInt("cookiesTotal", sun.cookiesTotal);
				GooglePlayGames.PlayGamesPlatform.Instance.ReportScore(sun.cookiesTotal, "LEADERBOARD_TASTY_COOKIES_ID",
					(bool success) => {
						if(success) {
						}
					});
			}
		}

		if(difficulty1 < 2) {
			// Grows per frame, not per second, until it reaches 2; from 0 at 60 fps that takes
			// about 55 s.
			difficulty1 += 0.0006f;
		}

		// Each achievement is gated by a flag on god, and god.Start doesn't clear these flags, so
		// each report goes out once while the god object lives.
		if(!sun.sat410s && sun.sitTime > 10) {
			GooglePlayGames.PlayGamesPlatform.Instance.ReportProgress("ACHIEVEMENT_SOUR_SITTER_ID", 100.0f, 
				(bool success) => {
				});
			sun.sat410s = true;
		}

		if(!sun.sat430s && sun.sitTime > 30) {
			GooglePlayGames.PlayGamesPlatform.Instance.ReportProgress("ACHIEVEMENT_STARTER_SITTER_ID", 100.0f, 
				(bool success) => {
				});
			sun.sat430s = true;
		}

		if(!sun.sat41m && sun.sitTime > 60) {
			GooglePlayGames.PlayGamesPlatform.Instance.ReportProgress("ACHIEVEMENT_ROOKIE_SITTER_ID", 100.0f, 
				(bool success) => {
				});
			sun.sat41m = true;
		}

		if(!sun.sat42m && sun.sitTime > 120) {
			GooglePlayGames.PlayGamesPlatform.Instance.ReportProgress("ACHIEVEMENT_PRETTY_DARN_LONG_ID", 100.0f, 
				(bool success) => {
				});
			sun.sat42m = true;
		}

		if(!sun.sat43m && sun.sitTime > 180) {
			GooglePlayGames.PlayGamesPlatform.Instance.ReportProgress("ACHIEVEMENT_WHOA_ID", 100.0f, 
				(bool success) => {
				});
			sun.sat43m = true;
		}

		if(!sun.nin100 && sun.killsHigh >= 1000) {
			GooglePlayGames.PlayGamesPlatform.Instance.ReportProgress("ACHIEVEMENT_LONG_TERM_NINJA_ID", 100.0f, 
				(bool success) => {
				});
			sun.nin100 = true;
		}

		
	}

	/// <summary>
	/// Below 0.5 spawns at x = -9, above 0.5 at x = 9; exactly 0.5 keeps the default of 1.
	/// </summary>
	void CreateEne() {
		float randSpawn = Random.value;
		float babySpawn = 1;
		if(randSpawn < 0.5)
			babySpawn = -1;

		if(randSpawn > 0.5)
			babySpawn = 1;

		GameObject EnemyBaby = Resources.Load("Baddy") as GameObject;
		Instantiate(EnemyBaby, new Vector3(9f*babySpawn, 0.2f, -7.8f), Quaternion.Euler(0,90,0));
	}

	void CreateCookie() {
		GameObject yumFood = Resources.Load("Cookie") as GameObject;
		Instantiate(yumFood, new Vector3(Random.Range(-2.75f, 2.7f), Random.Range(0.1f, 2.45f), -8.23f), Quaternion.identity);
	}

	public void TryAgain() {

		// Looks god up again, then calls god.Start after LoadLevel to reload prefs and zero the
		// run counters.
		god sun = GameObject.FindGameObjectWithTag("GOD").GetComponent<god>();
		sun.ctrlMSC.clip = sun.gameMSC;
		Application.LoadLevel("game");
		sun.Start();
	}

	public void MainMenu() {
		sun.ctrlMSC.clip = sun.menuMSC;
		Application.LoadLevel("menu");
	}

	float sitTimeCalculated(float time) {
		float myScoreRounded;
		// Rounds to one decimal: 12.34 becomes 123.4, rounds to 123, then 12.3.
		myScoreRounded = (Mathf.RoundToInt(time * 10))/10f;
		return myScoreRounded;
		
	}

	long ConvertToMilisecs() {
		long milisecs;
		// A best of 65.4 s reports 65400.
		milisecs = Mathf.RoundToInt(sun.sitTimeHigh*1000);
		return milisecs;
	}
}
