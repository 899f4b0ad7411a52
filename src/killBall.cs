using UnityEngine;

/// <summary>
/// Follows the mouse or touch point on the z -8.24 plane while the button is held.
/// </summary>
public class killBall : MonoBehaviour {

	GameObject player;
	god sun;
	
	// Use this for initialization
	void Start () {		
		player = GameObject.FindGameObjectWithTag("Player");
		sun = GameObject.FindGameObjectWithTag("GOD").GetComponent<god>();
	}
	
	// Update is called once per frame
	void FixedUpdate () {
		Camera cam = GameObject.FindWithTag("MainCamera").GetComponent<Camera>();
		Ray ray = cam.ScreenPointToRay(Input.mousePosition);
		RaycastHit hit;
		
		bool found = Physics.Raycast(ray, out hit, 50);
		
		// Lerp at 0.3 per physics step trails the pointer; with no raycast hit, it stays put.
		if(found)
			transform.position = Vector3.Lerp(transform.position, new Vector3(hit.point.x, hit.point.y, -8.24f), 0.3f);
		
		// The ball exists only while the button is held.
		if(Input.GetMouseButton(0) == false)
			Destroy(gameObject);
	}
}
