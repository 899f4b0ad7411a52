using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows this text only during a showdown.
/// </summary>
public class showKanji : MonoBehaviour {

	private Text self;

	private GameObject deity;
	private god sun;

	// Use this for initialization
	void Start () {

		deity = GameObject.FindGameObjectWithTag("GOD");
		sun = deity.GetComponent<god>();

		self = this.GetComponent<Text>();

	}
	
	// Update is called once per frame
	void Update () {
	
		if(sun.showdown == true)
		{
			self.enabled = true;
		}else if(sun.showdown == false)
		{
			self.enabled = false;
		}

	}
}
