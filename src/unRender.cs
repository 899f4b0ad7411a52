using UnityEngine;

/// <summary>
/// Hides this renderer during a showdown.
/// </summary>
public class unRender : MonoBehaviour {

	private god sun;
	private Renderer self;

	// Use this for initialization
	void Start () {
	
		GameObject temp = GameObject.FindGameObjectWithTag("GOD");
		sun = temp.GetComponent<god>();

		self = this.GetComponent<Renderer>();
	}
	
	// Update is called once per frame
	void Update () {

		if(sun.showdown == true)
		{
			self.enabled = false;
		}else{
			self.enabled = true;
		}
	}
}
