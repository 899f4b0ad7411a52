/*
 * Fades a sprite in and out from four public switches that other code sets. While switchy is on,
 * alpha climbs from clear. Two named objects swap to newSprite. "New Sprite (4)" fades back out.
 * switchy0 drifts it away from the Player.
 */
using UnityEngine;

public class alphTime : MonoBehaviour {

	private SpriteRenderer me;
	private float alphy;

	public Sprite newSprite;

	public bool switchy0;
	public bool switchy;
	public bool switchy2;
	public bool switchy3;
	
	// Use this for initialization
	void Start () {

		me = this.GetComponent<SpriteRenderer>();
		me.color = Color.clear;

	}
	
	// Update is called once per frame
	void Update () {
	
		if(alphy >= 1){
			alphy = 1;
		}

		if(switchy0 == true)
		{
			// A negative max distance makes MoveTowards step away from the target, at about 0.02
			// units per second.
			transform.position = Vector3.MoveTowards(transform.position, GameObject.Find("Player").transform.position, Time.deltaTime * -0.02f);
		}

		if(switchy == true && switchy3 == false)
		{
			alphy += Time.deltaTime;
			me.color = new Color(1, 1, 1, alphy);
		}

		if(switchy2 == true)
		{
			if(this.gameObject.name == "New Sprite (1)" || this.gameObject.name == "New Sprite (2)")
			{
				me.sprite = newSprite;
			}
		}

		if(switchy3 == true && this.gameObject.name == "New Sprite (4)")
		{
			alphy -= Time.deltaTime;
			me.color = new Color(1, 1, 1, alphy);
		}

	}
}
