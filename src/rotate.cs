/*
 * Turns the object about the down axis by rotSpd degrees each frame. In the game scene with
 * easterEgg 1, the moon keeps turning only while its angles stay in range.
 */
using UnityEngine;

public class rotate : MonoBehaviour {

	private god sun;

	public float rotSpd = 0.5f;

	// Use this for initialization
	void Start () {

		sun = GameObject.FindGameObjectWithTag("GOD").GetComponent<god>();

		if(sun.easterEgg == 1 && this.gameObject.name == "moon")
		{
			this.transform.eulerAngles = new Vector3(349.2999f, 46.48563f, 179.9934f);
		}
	
	}
	
	// Update is called once per frame
	void Update () {
	
		this.transform.Rotate(Vector3.down * rotSpd);

		if(Application.loadedLevelName == "game" && sun.easterEgg == 1 && this.gameObject.name == "moon")
		{
			// Euler angles lie between 0 and 360, so only the y and z tests can stop the moon.
			if(this.transform.eulerAngles.x < 600 && this.transform.eulerAngles.y > 0 && this.transform.eulerAngles.z > 180)
			{
				rotSpd = 0.25f;
			}else
			{
				rotSpd = 0;
			}
		}
	}
}
