/*
 * Handles the more-games scene buttons: two open pages in the browser and one returns to the menu.
 */
using UnityEngine;

public class moreController : MonoBehaviour {

	god sun;

	// Use this for initialization
	void Start () {
		sun = GameObject.FindGameObjectWithTag("GOD").GetComponent<god>();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void GoPizza() {
		// The achievement is reported only on the first tap while god lives, since triedMore is
		// set on every tap.
		if(!sun.triedMore)
			GooglePlayGames.PlayGamesPlatform.Instance.ReportProgress("ACHIEVEMENT_SOCIAL_ID", 100.0f, 
			                                                        (bool success) => {
			});
		sun.triedMore = true;
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.zenravan.pizzajump&hl=en");
	}

	public void ZenraVan () {
		Application.OpenURL ("http://zenravan.example/games");
	}

	public void GoBack() {
		Application.LoadLevel("menu");
	}
}
