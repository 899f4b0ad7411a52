using UnityEngine;
using UnityEngine.UI;
using GooglePlayGames;

/// <summary>
/// Narrated tutorial of six slides. Each Next press advances the picture and the voice line; the
/// seventh slide ends it.
/// </summary>
public class tutController : MonoBehaviour {

	private god sun;
	
	public Image self;
	public Material mat1, mat2, mat3, mat4, mat5, mat6;

	private int slide = 1;

	public AudioSource AS;

	void Awake()
	{
		if(!GameObject.FindGameObjectWithTag("GOD"))			//Make sure this is in game, otherwise you can't get to settings and then stuff will break.
		{
			Instantiate(Resources.Load( "GOD" ));				//Don't want to touch menu! :( :( :(
		}
	}

	// Use this for initialization
	void Start () {
	
		sun = GameObject.FindGameObjectWithTag("GOD").GetComponent<god>();

		self.material = mat1;

		// Narration plays at twice the SFX setting. The AudioSource clamps volume at 1, so any SFX
		// setting of 0.5 or above gives full volume.
		AS.volume = sun.masterSFX*2;
		AS.clip = sun.tutVO1;
		AS.Play();

	}
	
	// Update is called once per frame
	void Update () {
	
		// Update keeps the slide image in step with the slide counter that ClickNext raises.
		if(slide == 1)
		{
			self.material = mat1;
		}
		if(slide == 2)
		{
			self.material = mat2;
		}
		if(slide == 3)
		{
			self.material = mat3;
		}
		if(slide == 4)
		{
			self.material = mat4;
		}
		if(slide == 5)
		{
			self.material = mat5;
		}
		if(slide == 6)
		{
			self.material = mat6;
		}
		// Reaching slide 7 reports the tutorial achievement once, then loads scene 0.
		if(slide == 7)
		{
			AS.Stop();
			if(sun.didTut == false)
			{
				PlayGamesPlatform.Instance.ReportProgress("ACHIEVEMENT_TUTORIAL_ID", 100.0f, (bool success) => {});
				sun.didTut = true;													//Tutorial objective
			}
			LeaveTut();
		}

	}

	public void ClickNext()
	{
		// ClickNext stops the current line before slide is raised. At slide 7 no clip is set, so
		// the last clip replays until Update stops it.
		AS.Stop();

		slide++;

		AudioSource.PlayClipAtPoint(sun.sdSwipeSFX, new Vector3(0, 0, -11), sun.masterSFX*0.75f);

		if(slide == 2)
		{
			AS.clip = sun.tutVO2;
		}
		if(slide == 3)
		{
			AS.clip = sun.tutVO3;
		}
		if(slide == 4)
		{
			AS.clip = sun.tutVO4;
		}
		if(slide == 5)
		{
			AS.clip = sun.tutVO5;
		}
		if(slide == 6)
		{
			AS.clip = sun.tutVO6;
		}

		AS.Play();

	}

	void LeaveTut()
	{
		Application.LoadLevel(0);
	}
}
