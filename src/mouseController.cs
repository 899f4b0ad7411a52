using UnityEngine;
using GooglePlayGames;

/// <summary>
/// Reads mouse input each frame and writes state into the god component: sit/stand swipes, showdown
/// start and slash direction. It also sets the camera background colour.
/// </summary>
public class mouseController : MonoBehaviour {

	public float mouseStartx;						//Swipe up and down for...
	public float mouseStarty;						//sitting and standing
	public float mouseEndx;							//center swipes left
	public float mouseEndy;							//and right for kill

	private float swipeDistX = 100;
	private float swipeDistY = 150;

	private GameObject deity;
	private god sun;

	public float mouseStartSDx;						//Swipe for showdown
	public float mouseEndSDx;

	private float swipeSDDistX = 50;

	private bool swiping;

	private Camera cam;

	private bool canSwipe = true;

	// Use this for initialization
	void Start () {

		deity = GameObject.FindGameObjectWithTag("GOD");
		sun = deity.GetComponent<god>();

		GameObject bg = GameObject.FindGameObjectWithTag("MainCamera");
		cam = bg.GetComponent<Camera>();

	}
	
	// Update is called once per frame
	void Update () {
	
		if (Input.GetKeyDown(KeyCode.Mouse0))							//Simple sit/stand swipe code
		{
			mouseStartx = Input.mousePosition.x;
			mouseStarty = Input.mousePosition.y;
		}

		// Mouse-up handling is split into two blocks. This first one measures the sit/stand swipe
		// before the showdown block below clears showdown and swiping.
		if (Input.GetKeyUp(KeyCode.Mouse0))
		{
			mouseEndx = Input.mousePosition.x;
			mouseEndy = Input.mousePosition.y;

			CalculateSwipe();
		}

		if (Input.GetKeyDown(KeyCode.Mouse0))							//Starting the showdown swipe
		{
			mouseStartSDx = Input.mousePosition.x;
			swiping = true;
		}

		// Horizontal distance is measured every frame, not just while held. The swiping flag is
		// what stops a bare cursor move from starting a showdown.
		mouseEndSDx = Input.mousePosition.x;							//Showdown waiting for swipe distance
		// Either direction counts. With swipeSDDistX = 50, moving from x 300 to 355 (+55) or to
		// 245 (-55) qualifies.
		if(mouseEndSDx - mouseStartSDx >= swipeSDDistX || mouseEndSDx - mouseStartSDx <= -swipeSDDistX)
		{
			if(swiping && sun.sitting == false && sun.gameOver == false)
			{
				sun.showdown = true;
			}
		}


		if(Input.GetKeyUp(KeyCode.Mouse0))								//When the player lets go, the swipe ends.
		{
			// The kill direction is only chosen if the showdown was active at release. showdown is
			// cleared right after, so this check must come first.
			if(sun.showdown)
			{
				AudioSource.PlayClipAtPoint(sun.sdSwipeSFX, new Vector3(0, 0, -11), sun.masterSFX*0.75f);
				
				GameObject playy = GameObject.FindGameObjectWithTag("Player");

				float aniTimerMax = 0.1f;

				// The release point is compared with the player's point on screen. At exactly equal
				// values neither branch runs and killAni keeps its old value.
				if(Input.mousePosition.x > cam.WorldToScreenPoint(playy.transform.position).x)
				{
					sun.killAni = 1;
					sun.killAniTimer = aniTimerMax;
				}

				if(Input.mousePosition.x < cam.WorldToScreenPoint(playy.transform.position).x)
				{
					sun.killAni = -1;
					sun.killAniTimer = aniTimerMax;
				}
				
			}
			sun.showdown = false;
			swiping = false;
		}

		// canSwipe allows only one slash object per press. It is reset here on release.
		if(Input.GetMouseButtonUp(0)) //destroy slash object when mouse is released
		{
			Destroy(GameObject.FindGameObjectWithTag("killer"));
			canSwipe = true;
		}

		if(Input.GetMouseButton(0))
		{
			Ray ray = cam.ScreenPointToRay(Input.mousePosition);
			RaycastHit inf;
			// The ray is limited to a distance of 50 units. A slash only spawns where the ray hits
			// a collider.
			bool checkHit = Physics.Raycast(ray, out inf,50);
			
			if(checkHit)
			{
				Debug.DrawRay(inf.point, inf.normal, Color.red, 5.0f, false);
				
				if(canSwipe && sun.showdown)
				{
					canSwipe = false;

					GameObject slash = Instantiate(Resources.Load( "kill")) as GameObject;
					slash.transform.position = new Vector3(inf.point.x, inf.point.y, -8.17f);
					
				}
			}
		}

		// These three branches are mutually exclusive, so exactly one background colour is applied
		// each frame.
		if(sun.showdown == true)
		{
			cam.backgroundColor = new Color32(150, 0, 0, 1);
		}
		if(sun.showdown == false && sun.cookieSpeed == 1)
		{
			cam.backgroundColor = new Color32(0, 0, 19, 1);
		}
		if(sun.showdown == false && sun.cookieSpeed != 1)
		{
			cam.backgroundColor = new Color32(255, 255, 255, 1);
		}
	}

	/// <summary>
	/// A swipe must be mostly vertical: at least 150 px vertically and no more than 100 px
	/// horizontally. Start 400 and end 220 gives y = 180, so it sits.
	/// </summary>
	void CalculateSwipe()															//Checks if swiped distance is enough to set
	{																				//either sitting or standing
		
		float y = mouseStarty - mouseEndy;
		float x = mouseStartx - mouseEndx;

		// A downward swipe (start y above end y) sits only when standing. An upward swipe stands
		// only when sitting, so repeated swipes in one direction do nothing.
		if(y >= swipeDistY && x >= -swipeDistX && x <= swipeDistX && sun.sitting == false)
		{
			sun.sitting = true;
			sun.killAni = 0;
			if(sun.easter == false)																//EASTER EGG DANCE
			{
				// Every sit/stand change adds to danceChain. The 11th change unlocks the egg,
				// which is saved and reported once, because easter then blocks further counting.
				sun.danceChain++;
				sun.danceTimer = 1;
				if(sun.danceChain > 10)
				{
					sun.easter = true;
					sun.easterEgg = 1;
					PlayerPrefs.SetInt("easterEgg", sun.easterEgg);				//Game saves what Easter Egg state
					PlayGamesPlatform.Instance.ReportProgress("ACHIEVEMENT_EASTER_EGG_ID", 100.0f, (bool success) => {});
				}
			}
		}

		if(y <= -swipeDistY && x >= -swipeDistX && x <= swipeDistX && sun.sitting == true)
		{
			sun.sitting = false;
			sun.killAni = 0;
			
			if(sun.easter == false)
			{
				sun.danceChain++;	//EASTER EGG DANCE
				sun.danceTimer = 1;
				if(sun.danceChain > 10)
				{
					sun.easter = true;
					sun.easterEgg = 1;
					PlayerPrefs.SetInt("easterEgg", sun.easterEgg);				//Game saves what Easter Egg state
					PlayGamesPlatform.Instance.ReportProgress("ACHIEVEMENT_EASTER_EGG_ID", 100.0f, (bool success) => {});
				}
			}
			
		}
	}
}
