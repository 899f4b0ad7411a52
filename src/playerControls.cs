using UnityEngine;

/// <summary>
/// Swaps the hero's three material slots by game state, and ends the game when the hero falls below
/// y 0.2.
/// </summary>
public class playerControls : MonoBehaviour {

	private Renderer rend;

	private Material defMaterial;
	private Material showMaterial;
	private Material skinMaterial;
	private Material eyeMaterial;
	private Material eCloseMaterial;

	private Collider roll;

	private god sun;

	// Use this for initialization
	void Start () {

		sun = GameObject.FindGameObjectWithTag("GOD").GetComponent<god>();

		defMaterial = Resources.Load("Hero Tunic", typeof(Material)) as Material;
		showMaterial = Resources.Load("showdownBLK", typeof(Material)) as Material;
		skinMaterial = Resources.Load("skin", typeof(Material)) as Material;
		eyeMaterial = Resources.Load("eyeUV", typeof(Material)) as Material;
		eCloseMaterial = Resources.Load("eyeClosedUV", typeof(Material)) as Material;						//Getting materials

		rend = GetComponentInChildren<Renderer>();

		roll = this.GetComponent<Collider>();																//Getting into player's renderer and collider
	
	}
	
	// Update is called once per frame
	void Update () {
	
		if(sun.showdown == true)											//Set shader based on showdown and then the sitting bool.
		{																	//Indexes within the materials change.

			// Renderer.sharedMaterials returns a copy. Changes only apply when the whole array is
			// assigned back.
			Material[] mats = rend.sharedMaterials;
			
			// A showdown renders all three slots with one material.
			mats[0] = showMaterial;
			mats[1] = mats[0];
			mats[2] = mats[0];
			
			rend.materials = mats;
			
		}else if(sun.showdown == false && sun.sitting == false && sun.gameOver == false)
		{
			
			Material[] mats = rend.sharedMaterials;
			
			mats[0] = defMaterial;
			mats[1] = skinMaterial;
			mats[2] = eyeMaterial;
			
			rend.materials = mats;
			
		}else if(sun.showdown == false)
		{
			// Sitting or a knocked-out hero shows the closed-eye material.
			if(sun.sitting == true || sun.gameOver == true)
			{
				
				Material[] mats = rend.sharedMaterials;
				
				mats[0] = defMaterial;
				mats[1] = skinMaterial;
				mats[2] = eCloseMaterial;
				
				rend.materials = mats;
			}
		}


		// Crossing back above 0.2 clears gameOver again. The collider is disabled while the game
		// is over.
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

		if(sun.sitting == true)
		{
			
			// This edits only the copied array and never assigns it back to rend.materials, so it
			// has no visible effect.
			Material[] mats = rend.sharedMaterials;

			mats[2] = eyeMaterial;
			
		}
	}
}
