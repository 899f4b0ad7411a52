using UnityEngine;

public class adButt : MonoBehaviour {
	private god sun;

	// Use this for initialization
	void Start () {
		// Needs an object tagged GOD that has a god component.
		sun = GameObject.FindGameObjectWithTag ("GOD").GetComponent<god>();
	}
	
	// Update is called once per frame
	void Update () {

	}
}
