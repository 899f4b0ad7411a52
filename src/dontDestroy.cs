using UnityEngine;

public class dontDestroy : MonoBehaviour {

	void Awake(){
		// Keeps this GameObject, with its children, alive across scene loads.
		DontDestroyOnLoad(this.gameObject);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
