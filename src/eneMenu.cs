/*
 * Menu decoration that picks the direction toward the player at start, then walks that way 0.02
 * units per frame while facing it, and destroys itself once past x -5 or 5.
 */
using UnityEngine;

public class eneMenu : MonoBehaviour {

	private GameObject player;
	private Rigidbody self;
	private int dir;

	// Use this for initialization
	void Start () {
		player = GameObject.FindGameObjectWithTag ("Player");
		self = GetComponent<Rigidbody> ();

		// If x equals the player's, dir stays 0, so the object never moves and is never destroyed
		// here.
		if (player.transform.position.x < transform.position.x) {
			dir = -1;
		}
		if (player.transform.position.x > transform.position.x) {
			dir = 1;
		}
	}
	
	// Update is called once per frame
	void Update () {
		self.MovePosition (transform.position + transform.forward * (0.02f * dir));
		// z scale is the negative of dir, matching eneContoller, where moving right uses -1.
		transform.localScale = new Vector3(transform.localScale.x, transform.localScale.y, dir * -1);

		if (dir == -1) {
			if (transform.position.x < -5f) {
				Destroy(gameObject);
			}
		}

		if (dir == 1) {
			if (transform.position.x > 5f) {
				Destroy(gameObject);
			}
		}
	}
}
