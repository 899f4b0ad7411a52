/*
 * Drives the main menu scene and makes sure the god object exists first. It spawns decorative
 * enemies on random sides at random intervals and keeps the tunic colour and best-sit text
 * current. The play and settings buttons start a banner ad, pick a target scene and start a
 * one-second delay; Update loads the scene once the delay is over.
 */
using UnityEngine;
using UnityEngine.UI;
using GoogleMobileAds.Api;

public class menuControl : MonoBehaviour {

	Material defMaterial;
	god sun;
	GoogleMobileAdsDemoScript addy;

	int neg;
	float eneTimer;
	float roomTimer;
	int roomWhich;
	Text[] best;

	void Awake() {
		if(!GameObject.FindGameObjectWithTag("GOD"))
			Instantiate(Resources.Load("GOD"));
	}

	// Use this for initialization
	void Start () {
		sun = GameObject.FindGameObjectWithTag("GOD").GetComponent<god>();
		addy = GameObject.FindGameObjectWithTag("GOD").GetComponent<GoogleMobileAdsDemoScript>();
		defMaterial = (Material)Resources.Load("Hero Tunic", typeof(Material));
		// At exactly 0.5 neither branch runs and neg keeps its value, which is 0 on the first
		// Start, putting the enemy at x = 0.
		float neg2 = Random.value;
		if(neg2 < 0.5f)
			neg = 1;
		else if(neg2 > 0.5f)
			neg = -1;
		SpawnEne();
		eneTimer = Random.value * 10;
		roomTimer = 0;
		roomWhich = 0;
		best = this.GetComponentsInChildren<Text>();
		sun.canPlay = true;
		if(sun.BannerShowing) {
			addy.RemoveBanner();
			}
		}
	
	// Update is called once per frame
	void Update () {

		//Spawning enemy
		if(eneTimer > 0) {
			eneTimer -= Time.deltaTime;
		}
		else if(eneTimer <= 0) {
			float neg2 = Random.value;
			if(neg2 < 0.5f)
				neg = 1;
			else if(neg2 > 0.5f)
				neg = -1;
			SpawnEne();
			eneTimer = Random.value*10;
		}

		defMaterial.color = new Color(sun.rSN,sun.gSN,sun.bSN,sun.aSN);


		roomTimer -= Time.deltaTime;
		// roomWhich stays 0 until a button sets it; once the one-second roomTimer runs out, the
		// matching scene loads.
		if(roomWhich != 0 && roomTimer <= 0) {
			if(roomWhich == 1)
				Application.LoadLevel("game");
			if(roomWhich == 2)
				Application.LoadLevel("settings");
			if(roomWhich == 3)
				Application.LoadLevel("credits");
		}

		// Takes the first Text found among this object's children as the best-sit label.
		best[0].text = "My Best Sit:\n" + sun.TimeConvert(sun.sitTimeHigh);
		
	}

	void SpawnEne() {
		// neg = 1 spawns at (4, 0.14, 11) and neg = -1 at (-4, 0.14, 9).
		Instantiate(Resources.Load("BaddyMenu"), new Vector3(4*neg, 0.14f, 10 + (neg)), Quaternion.Euler(0,90,0));
	}

	public void ClickPlay() {
		addy.LoadBanner(AdPosition.Bottom);
		addy.ShowBanner();
		roomWhich = 1;
		roomTimer = 1;
		sun.ctrlMSC.clip = sun.gameMSC;
	}

	public void ClickSettings() {
		addy.LoadBanner(AdPosition.Bottom);
		addy.ShowBanner();
		roomWhich = 2;
		roomTimer = 1;
		sun.ctrlMSC.clip = sun.settingsMSC;
	}

	public void ClickCredits() {
		roomWhich = 3;
		roomTimer = 1;
		sun.ctrlMSC.clip = sun.settingsMSC;
	}

	public void ClickTut() {
		addy.LoadBanner(AdPosition.BottomLeft);
		addy.ShowBanner();
		// Loads by build index rather than by name, with the banner placed at the bottom left.
		Application.LoadLevel(3);
	}

	public void ClickMore() {
		Application.LoadLevel(5);
	}

	public void ClickAdFree() {
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.ZenraVan.SitNinja.Paid");
	}
}
