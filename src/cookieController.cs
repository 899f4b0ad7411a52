/*
 * A collectible that lives five seconds and is visible only during showdown; when a killer-tagged
 * object touches it in showdown, it adds to the cookie counts and sets the shared cookieSpeed to
 * 0.5 with a five-second counter, then waits hidden until cookieSpeed returns to 1.0 before
 * setting canPlay and destroying itself.
 */
using UnityEngine;
using UnityEngine.UI;

public class cookieController : MonoBehaviour {

	private god sun;
	private float killtimer = 5f;
	private Renderer rend;
	private bool able = true;


	// Use this for initialization
	void Start () {
		GameObject deity = GameObject.FindGameObjectWithTag("GOD");
		sun = deity.GetComponent<god> ();
		rend = GetComponent<Renderer> ();
	}
	
	// Update is called once per frame
	void Update () {
		killtimer -= Time.deltaTime;


		// Once collected (able false), the five-second timer no longer removes it; only the
		// cookieSpeed check below does.
		if (killtimer <= 0 && able) {
			Destroy(gameObject);
		}


		if (sun.showdown && able) {
			rend.enabled = true;
		}
		if (!sun.showdown || !able) {
			rend.enabled = false;
		}

		if (!able) {
			if (sun.cookieSpeed == 1.0f){
				sun.canPlay = true;
				Destroy	(gameObject);
			}
		}
	}
	
	void OnTriggerEnter(Collider other){
		if (other.gameObject.tag == "killer" && sun.showdown && able) {
			sun.cookies++;
			sun.cookiesTotal++;
			AudioSource.PlayClipAtPoint(sun.cookieSFX, new Vector3(transform.position.x, transform.position.y, -11), sun.masterSFX);
			sun.cookieSpdCounter = 5f;
			sun.cookieSpeed = 0.5f;
			// Clearing able stops further trigger contacts from scoring again.
			able = false;
			sun.canPlay = true;
		}
	}
}
