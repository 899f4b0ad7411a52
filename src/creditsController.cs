/*
 * Scrolls the CredText label up from y -800 and loads the menu scene once it passes y 1200, or
 * when GoBack is called; it also sets canPlay on the shared god object.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Timers;

public class creditsController : MonoBehaviour {
	private Text cred;
	private god sun;
	
	// Use this for initialization
	void Start () {
		cred = GameObject.Find ("CredText").GetComponent<Text> ();
		cred.rectTransform.anchoredPosition = new Vector2 (cred.rectTransform.anchoredPosition.x, -800f);

		sun = GameObject.FindGameObjectWithTag ("GOD").GetComponent<god>();
		sun.canPlay = true;
	}
	
	// Update is called once per frame
	void Update () {
		// The step is one unit per frame, not per second, so the 2000-unit scroll takes 2000
		// frames whatever the frame rate.
		cred.rectTransform.anchoredPosition = new Vector2 (cred.rectTransform.anchoredPosition.x, cred.rectTransform.anchoredPosition.y + 1f);

		if (cred.rectTransform.anchoredPosition.y > 1200f) {
			GoBack ();
		}
	}

	public void GoBack(){
		Application.LoadLevel ("menu");
	}
}
