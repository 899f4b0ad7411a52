using UnityEngine;
using UnityEngine.UI;
using GooglePlayGames;

/// <summary>
/// Settings screen. Sliders edit god's volume and tunic colour directly, and the screen shows saved
/// stats.
/// </summary>
public class settingsController : MonoBehaviour {

	private god sun;

	private Slider[] self;
	private Text[] txt;
	private Material defMaterial;

	private float sfxStorage;									//Lets a cookie only play when setting a new vol

	void Awake()
	{
		// Awake runs before every Start, so the GOD object exists before this and other scripts
		// look it up.
		if(!GameObject.FindGameObjectWithTag("GOD"))			//Make sure this is in game, otherwise you can't get to settings and then stuff will break.
		{
			Instantiate(Resources.Load( "GOD" ));				//Don't want to touch menu! :( :( :(
		}
	}
	
	void Start () {
		
		GameObject temp = GameObject.FindGameObjectWithTag("GOD");
		sun = temp.GetComponent<god>();

		// Slider and text indices follow child order. Sliders must be music, SFX, R, G, B, and
		// texts 2 to 7 the labels used below.
		self = this.GetComponentsInChildren<Slider>();
		txt = this.GetComponentsInChildren<Text>();

		self[0].value = sun.masterMusic;							//sliders set accordingly from save file
		self[1].value = sun.masterSFX;
		self[2].value = sun.rSN;
		self[3].value = sun.gSN;
		self[4].value = sun.bSN;

		defMaterial = Resources.Load("Hero Tunic", typeof(Material)) as Material;

		sun.canPlay = true;

	}
	
	void Update () {

		// Records the SFX volume at press, so the test sound plays only when a drag actually
		// changed it.
		if(Input.GetKeyDown(KeyCode.Mouse0))
		{
			sfxStorage = sun.masterSFX;
		}

		if(Input.GetKeyUp(KeyCode.Mouse0))
		{
			if(sfxStorage != sun.masterSFX)
			{
				AudioSource.PlayClipAtPoint(sun.cookieSFX, new Vector3(0, 1, -10), sun.masterSFX);
			}
		}
		
		// This writes the colour into the shared Hero Tunic material asset, so every renderer
		// using it changes.
		defMaterial.color = new Color(sun.rSN, sun.gSN, sun.bSN, sun.aSN);

		// Colour values are 0 to 1, shown as 0 to 255. For example, 0.5 shows as 128.
		txt[2].text = "R: " + Mathf.RoundToInt(sun.rSN * 255);				//RGB numbers
		txt[3].text = "G: " + Mathf.RoundToInt(sun.gSN * 255);				//to 255 range
		txt[4].text = "B: " + Mathf.RoundToInt(sun.bSN * 255);

		txt[5].text = " " + sun.TimeConvert(sun.sitTimeHigh);					//Stats from save file
		txt[6].text = " " + sun.killsHigh;
		txt[7].text = " " + sun.cookiesTotal;

		// All three channels must differ from 0.058 for the custom-ninja achievement. The
		// customNin flag makes it report only once.
		if(sun.rSN != 0.058f && sun.gSN != 0.058f && sun.bSN != 0.058f
		   && sun.customNin == false)
		{
			PlayGamesPlatform.Instance.ReportProgress("ACHIEVEMENT_CUSTOM_NINJA_ID", 100.0f, (bool success) => {});
			sun.customNin = true;
		}
		
	}

	public void GoToMenu()
	{
		// Saves before the scene changes, while the values are still held in god.
		sun.SaveSettings();
		
		sun.ctrlMSC.clip = sun.menuMSC;
		
		Application.LoadLevel("menu");
	}

	public void FPSToggle()
	{
		sun.FPS();
	}

	//All of these "adjust" methods checked from settingsController slider scripts
	//to the values in the god script

	public void AdjustMusic(float newVol)				//This is called by the slider, sets
	{													//the max music volume to the input.
		sun.masterMusic = newVol;
	}

	public void AdjustSFX(float newVol)
	{
		sun.masterSFX = newVol;
	}

	public void AdjustrSN(float newRGB)
	{
		sun.rSN = newRGB;
	}

	public void AdjustgSN(float newRGB)
	{
		sun.gSN = newRGB;
	}

	public void AdjustbSN(float newRGB)
	{
		sun.bSN = newRGB;
	}
}
