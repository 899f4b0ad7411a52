/*
 * Keeps this AudioSource matched to the GOD object every frame: volume follows masterMusic, and
 * pitch drops to 0.7 during a showdown. The clip is picked by scene index and cookieSpeed; scene 3
 * keeps whatever clip it had.
 */
using UnityEngine;

public class musicController : MonoBehaviour {

	public AudioSource self;

	private god sun;

	// Use this for initialization
	void Start () {

		GameObject temp = GameObject.FindGameObjectWithTag("GOD");
		sun = temp.GetComponent<god>();

		self = this.GetComponent<AudioSource>();
		self.volume = sun.masterMusic;
	
	}
	
	// Update is called once per frame
	void Update () {
	
		self.volume = sun.masterMusic;

		if(sun.showdown)
		{
			self.pitch = 0.7f;
		}else if(!sun.showdown)
		{
			self.pitch = 1;
		}

		if(Application.loadedLevel == 0)
		{
			self.clip = sun.menuMSC;
		}
		if(Application.loadedLevel == 1)
		{
			if(sun.cookieSpeed == 1)
			{
				self.clip = sun.gameMSC;
			}else if(sun.cookieSpeed != 1)
			{
				self.clip = sun.cookieMSC;
			}
		}
		if(Application.loadedLevel == 2)
		{
			self.clip = sun.settingsMSC;
		}
		if(Application.loadedLevel == 4)
		{
			self.clip = sun.creditsMSC;
		}

		// The flag is cleared right after, so Play runs once per request instead of restarting
		// every frame.
		if(sun.canPlay == true)
		{
			self.Play();

			sun.canPlay = false;
		}

	}
}
