using UnityEngine;

/// <summary>
/// Holds one Animator bool, named by action, at actCond. This lets the bool be set from the
/// inspector.
/// </summary>
public class playerTrailerAnim : MonoBehaviour {

	private Animator anim;							//Use for other player animations

	public string action;							//Which animation to toggle
	public bool actCond;							//Bool to determine toggling or not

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
	
		anim.SetBool(action, actCond);

	}
}
