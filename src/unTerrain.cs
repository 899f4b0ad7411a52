using UnityEngine;

/// <summary>
/// Disables this terrain during a showdown.
/// </summary>
public class unTerrain : MonoBehaviour {
	
	private god sun;
	private Terrain self;
	
	// Use this for initialization
	void Start () {
		
		GameObject temp = GameObject.FindGameObjectWithTag("GOD");
		sun = temp.GetComponent<god>();
		
		self  = this.GetComponent<Terrain>();
	}
	
	// Update is called once per frame
	void Update () {
		
		if(sun.showdown == true)
		{
			self.enabled = false;
		}else if(sun.showdown == false)
		{
			self.enabled = true;
		}
	}
}
