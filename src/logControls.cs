/*
 * Shows this object with the showdownBLK material while god.showdown is true, and with the
 * material it had at Start otherwise.
 */
using UnityEngine;

public class logControls : MonoBehaviour
{
	god sun;
	GameObject deity;
	Renderer rR;
	Material mS;
	Material mD;

	// Use this for initialization
	void Start ()
	{
		deity = GameObject.FindGameObjectWithTag("GOD");
		sun = deity.GetComponent<god>();
		rR = GetComponent<Renderer>();
		mD = rR.material;
		mS = (Material)Resources.Load("showdownBLK", typeof(Material));
	}
	
	// Update is called once per frame
	void Update ()
	{
		if(sun.showdown == true)
		{
			rR.material = mS;
		}

		if(sun.showdown == false)
		{
			rR.material = mD;
		}
	}
}
