/*
 * Copies the GOD object's sitting, killAni, killAniTimer and gameOver values onto Animator bools
 * each frame. While killAni is 1 or -1, it also spawns a NinjaStar heading right or left.
 */
using UnityEngine;

public class playerAnim : MonoBehaviour {

	public Animator anim;							//Use for other player animations

	private GameObject deity;
	private god sun;

	// Use this for initialization
	void Start () {

		anim = this.GetComponent<Animator>();

		deity = GameObject.FindGameObjectWithTag("GOD");
		sun = deity.GetComponent<god>();
	
	}
	
	// Update is called once per frame
	void Update () {
	
		if(sun.sitting == true && sun.gameOver == false)			//Toggle animations from God script bools
		{
			anim.SetBool("sitting", true);
		}

		if(sun.sitting == false && sun.gameOver == false)
		{

			// killAni 0 clears all three bools, so returning to standing drops any kill pose.
			if(sun.killAni == 0)
			{
				anim.SetBool("sitting", false);
				anim.SetBool("killR", false);
				anim.SetBool("killL", false);
			}
			if(sun.killAni == 1)
			{
				anim.SetBool("killR", true);
				anim.SetBool("killL", false);

				// A star is spawned on every frame killAni stays 1; dir 1 sends it toward positive
				// x.
				GameObject star = Instantiate(Resources.Load( "NinjaStar")) as GameObject;
				nStarController scrip = star.AddComponent<nStarController>();
				scrip.dir = 1;
				
			}
			if(sun.killAni == -1)
			{
				anim.SetBool("killL", true);
				anim.SetBool("killR", false);

				GameObject star = Instantiate(Resources.Load( "NinjaStar")) as GameObject;
				nStarController scrip = star.AddComponent<nStarController>();
				scrip.dir = -1;
			}
			
		}

		// Once the timer runs out, both kill poses end, whatever killAni still holds.
		if(sun.killAniTimer <= 0f)
		{
			anim.SetBool("killR", false);
			anim.SetBool("killL", false);
		}

		if(sun.gameOver == true)
		{
			anim.SetBool("ko", true);
		}

	}
}
