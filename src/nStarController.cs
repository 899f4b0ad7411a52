/*
 * Slides a thrown star toward dir at spd units per second while fading it, then destroys it.
 */
using UnityEngine;

public class nStarController : MonoBehaviour {

	public int dir = 1;
	public int spd = 25;

	private SpriteRenderer sR;

	private float trans = 1;

	// Use this for initialization
	void Start () {

		sR = this.GetComponent<SpriteRenderer>();
	
	}
	
	// Update is called once per frame
	void Update () {

		// The fade is per frame, not per second: starting at 1 and losing 0.1 a frame, it is gone
		// after about ten frames.
		trans -= 0.1f;

		transform.position = Vector3.MoveTowards(transform.position, new Vector3((transform.position.x + (20*dir)), 0, 0), spd * Time.deltaTime);
		sR.color = new Color(sR.material.color.r, sR.material.color.g, sR.material.color.b, trans);
		if(trans <= 0f)
		{
			Destroy(this.gameObject);
		}
	}
}
