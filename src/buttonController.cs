/*
 * When doAnimate is called, hides the button's own image, shows two child images and lets two
 * child rigid bodies fall under physics, then plays one of two wood sounds at the shared god
 * object's volume.
 */
using UnityEngine;
using UnityEngine.UI;

public class buttonController : MonoBehaviour {

	private Rigidbody[] split;
	private Image self;
	private Image[] kids;
	private god sun;

	// Use this for initialization
	void Start () {
		sun = GameObject.FindGameObjectWithTag ("GOD").GetComponent<god>();
		split = GetComponentsInChildren<Rigidbody>();
		self = GetComponent<Image>();
		// GetComponentsInChildren also returns this object's own Image, so kids[0] can be self and
		// kids[1] and kids[2] are the pieces shown in doAnimate.
		kids = GetComponentsInChildren<Image>();
	}
	
	// Update is called once per frame
	void Update () {

	}

	public void doAnimate(){
		self.enabled = false;
		kids [1].enabled = true;
		kids [2].enabled = true;
		split [0].isKinematic = false;
		split [1].isKinematic = false;
		float soundVar;
		soundVar = UnityEngine.Random.value;
		// Random.value lies in [0,1], so each clip has even odds: 0.3 plays wood1 and 0.5 plays
		// wood2.
		if (soundVar < 0.5) {
			AudioSource.PlayClipAtPoint (sun.wood1SFX, new Vector3(transform.position.x, transform.position.y, -11), sun.masterSFX);
		}
		if (soundVar >= 0.5) {
			AudioSource.PlayClipAtPoint (sun.wood2SFX, new Vector3(transform.position.x, transform.position.y, -11), sun.masterSFX);
		}
	}
}
