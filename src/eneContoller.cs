/*
 * Drives one enemy: it walks toward the player, may hop on a timer, switches materials for
 * showdown and dies after a swipe. OnTriggerEnter with a killer object disables the collider;
 * Update sees the disabled collider on a living enemy, re-enables it and sets engaged, then while
 * engaged uses up colLives as the mouse is held, and a release kills the enemy, adds to sun.kills
 * and plays sounds. Movement, animation and jump timers scale by sun.cookieSpeed, so a collected
 * cookie slows enemies. After death a floating text shows and the object is removed when delTimer
 * runs out unless stay is set.
 */
using UnityEngine;
using UnityEngine.UI;

public class eneContoller : MonoBehaviour {

	//health
	public int colLives = 5;
	/// <summary>
	/// Interval in seconds between colLives decrements while engaged; reset to 0.01 after each
	/// tick.
	/// </summary>
	public float colTimer = 0.01f;
	public bool dead;
	public bool engaged;

	//physics
	private Animator anim;
	private Rigidbody self;
	private float delTimer = 10f;
	public float deathTimer = 10f;
	/// <summary>
	/// Displacement per physics step, scaled by cookieSpeed: 0.0167 at full speed, 0.00835 after a
	/// cookie.
	/// </summary>
	private float speedMax = 0.0167f;
	private float groundPos;
	private GameObject deity;
	private GameObject player;
	private god sun;
	public bool grounded = true;
	private Collider col;

	//visual
	private Renderer rend;
	private Material theMaterial;
	private Material defMaterial;
	private Material def2Material;
	private Material def3Material;
	private Material showMaterial;
	private Material selMaterial;
	private Material skinMaterial;
	private Material eyeMaterial;
	private GameObject slainCT;
	private float upVar;
	/// <summary>
	/// Type 1 only walks; type 2 also hops every 0 to 3 seconds; type 3 hops every 1 to 7 seconds
	/// and takes two hits.
	/// </summary>
	private int eneType;
	private float jumpTimer;
	private gameController which;
	private int hp;
	private SpriteRenderer[] hearts;

	private playerAnim plyerAnim;

	private int side;

	private int canAnimKill;

	public float killAnimTimer;

	/// <summary>
	/// Keeps the starting colLives so the count can be restored when an engagement ends by running
	/// out.
	/// </summary>
	private int newColLives;

	public bool stay;



	// Use this for initialization
	void Start () {
		newColLives = colLives;

		anim = GetComponentInChildren<Animator>();
		
		deity = GameObject.FindGameObjectWithTag ("GOD");
		player = GameObject.FindGameObjectWithTag ("Player");
		sun = deity.GetComponent<god> ();
		self = GetComponent<Rigidbody> ();
		groundPos = transform.position.y;
		col = GetComponent<Collider> ();
		rend = GetComponentInChildren<Renderer> ();
		slainCT = GameObject.Find ("killText");

		GameObject gc = GameObject.Find ("Terrain");
		which = gc.GetComponent<gameController>();

		// Every SpriteRenderer in the children is collected; indexes 0 and 1 serve as the two
		// heart icons.
		hearts = GetComponentsInChildren<SpriteRenderer> ();


		plyerAnim = GameObject.Find ("100kAnimV2").GetComponent<playerAnim> ();


		// difficulty1 sets the type range: at or below 1 only type 1; between 1 and 2,
		// Random.Range(1, 3) gives 1 or 2 because the int upper bound is exclusive; at 2 or more,
		// 1 to 3.
		if (which.difficulty1 <= 1) {
			eneType = 1;
		}

		if (which.difficulty1 > 1 && which.difficulty1 < 2) {
			eneType = UnityEngine.Random.Range(1, 3);
		}

		if (which.difficulty1 >= 2) {
			eneType = UnityEngine.Random.Range(1, 4);
		}

		defMaterial = (Material)Resources.Load ("Ene Tunic", typeof(Material));
		def2Material = (Material)Resources.Load ("Ene Tunic 2", typeof(Material));
		def3Material = (Material)Resources.Load ("Ene Tunic 3", typeof(Material));
		showMaterial = (Material)Resources.Load ("Ene Tunic Showdown", typeof(Material));
		selMaterial = (Material)Resources.Load ("showdownBLK", typeof(Material));
		skinMaterial = (Material)Resources.Load ("skin", typeof(Material));
		eyeMaterial = (Material)Resources.Load ("eyeUV", typeof(Material));

		if (eneType == 1) {
			theMaterial = defMaterial;
		}

		if (eneType == 2) {
			theMaterial = def2Material;
		}

		if (eneType == 3) {
			theMaterial = def3Material;
			// Only type 3 sets hp; other types keep hp at 0.
			hp = 2;
		}

		// Types 2 and 3 wait a random 0 to 3 seconds before their first hop.
		if (eneType > 1) {
			jumpTimer = UnityEngine.Random.Range(0f, 3f);
		}

		killAnimTimer = 0f;
		}

	void FixedUpdate() {
		if (dead == false) {
			anim.speed = 1.2f * sun.cookieSpeed;

			// With the player on the left the enemy moves back along forward and sets z scale 1;
			// on the right it moves forward with z scale -1. Equal x leaves position and side
			// unchanged.
			if (player.transform.position.x < transform.position.x && sun.gameOver == false) {
				self.MovePosition (transform.position - transform.forward * (speedMax * sun.cookieSpeed));
				transform.localScale = new Vector3(transform.localScale.x, transform.localScale.y, 1f);
				side = 1;
			}
			if (player.transform.position.x > transform.position.x && sun.gameOver == false) {
				self.MovePosition (transform.position + transform.forward * (speedMax * sun.cookieSpeed));
				transform.localScale = new Vector3(transform.localScale.x, transform.localScale.y, -1f);
				side = -1;
			}

			if (eneType == 2) {
				// The countdown is scaled by cookieSpeed, so at 0.5 a 2-second delay takes 4
				// seconds.
				jumpTimer -= Time.deltaTime * sun.cookieSpeed;
				if (jumpTimer <= 0f && grounded == true && sun.gameOver == false) {
					self.velocity += Vector3.up * 3.5f;
					jumpTimer = UnityEngine.Random.Range (0f, 3f);
					grounded = false;
				}
			}

			if (eneType == 3) {
				jumpTimer -= Time.deltaTime * sun.cookieSpeed;
				if (jumpTimer <= 0f && grounded == true && sun.gameOver == false) {
					self.velocity += Vector3.up * 3.5f;
					jumpTimer = UnityEngine.Random.Range (1f, 7f);
					grounded = false;
				}
			}
				}
	}

	// Update is called once per frame
	void Update () {
		// hp below 2 covers types 1 and 2 (hp 0) and a type 3 after its first hit.
		if (hp < 2) {
			hearts[0].material.SetColor("_Color", Color.blue);
		}

		// grounded is restored only when vertical velocity is exactly zero.
		if (self.velocity.y == 0) {
			grounded = true;
		}

		if (grounded == true) {
			anim.SetBool ("jump", false);
			anim.SetBool ("running", true);
		} else if (grounded == false) {
			anim.SetBool ("running", false);
			anim.SetBool ("jump", true);
		}

		//Shuffle Rendering:
		if (sun.showdown == false && engaged == false) {
			// Renderer.sharedMaterials returns a new array, so the edited array must be assigned back.
			Material[] mats = rend.sharedMaterials;
			// Normal look puts tunic, skin and eye materials in slots 0 to 2, so the renderer
			// needs at least three material slots.
			mats[0] = theMaterial;
			mats[1] = skinMaterial;
			mats[2] = eyeMaterial;
			rend.materials = mats;

			if (eneType == 3){
				hearts[0].enabled = true;
				hearts[1].enabled = true;
			}
		} else if (sun.showdown == true && engaged == false) {
			hearts[0].enabled = false;
			hearts[1].enabled = false;

			if (dead == false) {
				Material[] mats = rend.sharedMaterials;
				// In showdown all three slots share one material: the showdown tunic while alive,
				// the black selection material once dead or while engaged.
				mats[0] = showMaterial;
				mats[1] = mats[0];
				mats[2] = mats[0];
				rend.materials = mats;
			} else {
				Material[] mats = rend.sharedMaterials;
				mats[0] = selMaterial;
				mats[1] = mats[0];
				mats[2] = mats[0];
				rend.materials = mats;
			}
		} else if (sun.showdown == true && engaged == true) {
			Material[] mats = rend.sharedMaterials;
			mats[0] = selMaterial;
			mats[1] = mats[0];
			mats[2] = mats[0];
			rend.materials = mats;

			hearts[0].enabled = false;
			hearts[1].enabled = false;
		}

		//Collider on/off and engagement kills
		if (col.enabled == false && dead == false) {
			// A disabled collider on a living enemy is the signal from OnTriggerEnter that a swipe
			// landed; re-enabling it starts the engagement.
			col.enabled = true;
			engaged = true;
		}

		if (engaged == true) {
			colTimer -= Time.deltaTime;
			bool down = Input.GetMouseButton(0);
			// Each 0.01 s tick with the mouse held uses one life, so with 5 lives holding for
			// about 0.05 s ends the engagement and restores full lives without a kill; releasing
			// after a tick kills.
			if (colTimer <= 0f && colLives > 0 && down == true) {
				colLives -= 1;
				colTimer = 0.01f;
			} else if (colTimer <= 0f && colLives <= 0 && down == true) {
				engaged = false;
				colLives = newColLives;
				colTimer = 0.01f;
			} else if (colTimer <= 0 && down == false) {
				anim.speed = 1.2f * sun.cookieSpeed;
				engaged = false;
				sun.kills++;
				dead = true;
				anim.SetBool ("dead", true);
				killAnimTimer = 1f;
				// Because engaged is cleared and dead is set here, this branch runs once per
				// enemy.
				deathTimer -= Time.deltaTime;
				sun.PlayHitSFX();
				sun.PlayDeathSFX();
				if (deathTimer <= 0f){
					Destroy(gameObject);
				}
			}
		}

		//Display slain
		Renderer textColor = slainCT.GetComponent<Renderer> ();

		if (dead == true) {
			textColor.enabled = true;
			// The slain text rises 0.0025 per frame above the head and is hidden once delTimer
			// reaches 7, about three seconds after death.
			slainCT.transform.position = new Vector3 (transform.position.x, transform.position.y + 0.64f + upVar, transform.position.z);
			upVar += 0.0025f;
			delTimer -= Time.deltaTime;

			hearts[0].enabled = false;
			hearts[1].enabled = false;
		}

		// Once a dead enemy lands it is frozen and its collider becomes a trigger, so it no longer
		// pushes other bodies.
		if (dead == true && grounded == true) {
			self.isKinematic = true;
			self.useGravity = false;
			col.isTrigger = true;

		}

		if (delTimer <= 7) {
			textColor.enabled = false;
		}

		// delTimer starts at 10 and counts down only while dead, so the body is removed about ten
		// seconds after death unless stay is true.
		if (delTimer <= 0 && stay == false) {
			Destroy(gameObject);
		}

		if (sun.gameOver == true) {
			anim.SetBool("win", true);
		}

		// close is set within 1 unit horizontally and is never cleared here.
		if (Mathf.Abs(transform.position.x - player.transform.position.x) < 1f){
			anim.SetBool("close", true);
		}

		killAnimTimer -= Time.deltaTime;
	}

	void OnTriggerEnter (Collider swipe) {
		// Hits are ignored while sitting or after game over. A type 3 with hp 2 only loses a point
		// and plays hit2SFX; the next hit, or any hit on types 1 and 2, disables the collider so
		// Update starts the engagement.
		if (swipe.gameObject.tag == "killer" && sun.sitting == false && sun.gameOver == false) {
			if (eneType == 3) {
				if (hp == 2) {
					AudioSource.PlayClipAtPoint (sun.hit2SFX, transform.position, sun.masterSFX);
					hp -= 1;
				} else {
					col.enabled = false;
				}
			} else {
				col.enabled = false;
			}
		}
	}
}
