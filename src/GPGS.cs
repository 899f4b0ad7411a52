using UnityEngine;

using GooglePlayGames;
using GooglePlayGames.BasicApi;
using UnityEngine.UI;


public class GPGS : MonoBehaviour
{
	void Awake ()
	{
	}

	// Use this for initialization
	void Start ()
	{
		PlayGamesClientConfiguration config = new PlayGamesClientConfiguration.Builder().Build();
		
		// Initialize with the config before Activate, so the platform is configured before it
		// becomes the active provider.
		PlayGamesPlatform.InitializeInstance(config);
		PlayGamesPlatform.DebugLogEnabled = true;
		PlayGamesPlatform.Activate();
		
		// Prompts sign-in only when no session exists; the result is only logged.
		if (!PlayGamesPlatform.Instance.IsAuthenticated()){
			PlayGamesPlatform.Instance.Authenticate((bool success) => {
				if (success){
					// if we signed in successfully
					Debug.Log("You've successfully logged in");
				}else{
					// if we are unable to signin
					Debug.Log("Login failed for some reason");
				}
			});
		}
	}

	public void SignIn(){
		// authenticate user:
		PlayGamesPlatform.Instance.Authenticate((bool success) => {
			if (success){
				// if we signed in successfully
				Debug.Log("You've successfully logged in");
			}else{
				// if we are unable to signin
				Debug.Log("Login failed for some reason");
			}
		});
	}
	
	/// <summary>
	/// When signed out, this starts sign-in instead, and the board is not shown afterwards; the
	/// user must press again.
	/// </summary>
	public void ShowLeaderboard(){
		// show leaderboard UI
		if (PlayGamesPlatform.Instance.IsAuthenticated()){
			PlayGamesPlatform.Instance.ShowLeaderboardUI();
		}else{
			SignIn ();
		}
	}
	
	public void ShowAchievements(){
		// show achievements UI
		if (PlayGamesPlatform.Instance.IsAuthenticated()){
			PlayGamesPlatform.Instance.ShowAchievementsUI();
		}else{
			SignIn();
		}
	}


	// Update is called once per frame
	void Update ()
	{
	
	}
}
