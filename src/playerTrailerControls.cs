using UnityEngine;

/// <summary>
/// Trailer version of playerControls. It works on the third child renderer, and the eyes are
/// toggled by hand with Q, not by sitting.
/// </summary>
public class playerTrailerControls : MonoBehaviour {

	private Renderer[] rend;

	private Material defMaterial;
	private Material showMaterial;
	private Material skinMaterial;
	private Material eyeMaterial;
	private Material eCloseMaterial;

	private Collider roll;

	private god sun;

	public bool eyeOpen;

	// Use this for initialization
	void Start () {
		
		sun = GameObject.FindGameObjectWithTag("GOD").GetComponent<god>();
		
		defMaterial = Resources.Load("Hero Tunic", typeof(Material)) as Material;
		showMaterial = Resources.Load("showdownBLK", typeof(Material)) as Material;
		skinMaterial = Resources.Load("skin", typeof(Material)) as Material;
		eyeMaterial = Resources.Load("eyeUV", typeof(Material)) as Material;
		eCloseMaterial = Resources.Load("eyeClosedUV", typeof(Material)) as Material;						//Getting materials

		// rend[2] needs at least three renderers in this object and its children, each with three
		// material slots.
		rend = GetComponentsInChildren<Renderer>();

		roll = this.GetComponent<Collider>();																//Getting into player's renderer and collider
		
	}
	
	// Update is called once per frame
	void Update () {
		
		if(sun.showdown == true)											//Set shader based on showdown and then the sitting bool.
		{																	//Indexes within the materials change.

			// Only slots 0 and 1 follow showdown here. Slot 2 is left to the eyeOpen block below.
			Material[] mats = rend[2].sharedMaterials;
			
			mats[0] = showMaterial;
			mats[1] = mats[0];
			rend[2].materials = mats;
			
		}else if(sun.showdown == false && sun.sitting == false && sun.gameOver == false)
		{
			
			Material[] mats = rend[2].sharedMaterials;
			
			mats[0] = defMaterial;
			mats[1] = skinMaterial;
			rend[2].materials = mats;
			
		}else if(sun.showdown == false)
		{
			if(sun.sitting == true || sun.gameOver == true)
			{
				
				Material[] mats = rend[2].sharedMaterials;
				
				mats[0] = defMaterial;
				mats[1] = skinMaterial;
				rend[2].materials = mats;
			}
		}
		
		
		if(transform.position.y < 0.2f)										//Only way for player to lose
		{																	//Falling off the stage
			sun.gameOver = true;
			sun.showdown = false;
		}else if(transform.position.y >= 0.2f)
		{
			sun.gameOver = false;
		}
		
		if(sun.gameOver == true)
		{
			roll.enabled = false;
		}else if(sun.gameOver == false)
		{
			roll.enabled = true;
		}
		
		// Runs after the state blocks, so the eye slot always ends up set by eyeOpen, even during
		// a showdown.
		if(eyeOpen == true)											//Set eye material based on the eyeOpen bool.
		{
			
			Material[] mats = rend[2].sharedMaterials;
			
			mats[2] = eyeMaterial;

			rend[2].materials = mats;
			
		}else
		{
			Material[] mats = rend[2].sharedMaterials;
			
			mats[2] = eCloseMaterial;
			
			rend[2].materials = mats;
		}

		// Q flips eyeOpen. The change shows on the next frame.
		if(Input.GetKeyDown(KeyCode.Q))
		{
			if(eyeOpen == false)
				eyeOpen = true;
			else
				eyeOpen = false;
		}


	}
}
