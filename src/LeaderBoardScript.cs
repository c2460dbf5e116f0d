/*
 * Connects the game to Google Play Games. Awake activates the platform so that Social calls go
 * through it. Start waits 2 seconds and then tries to sign in if the device has a network
 * connection. The remaining methods show the leaderboard, report a score, sign out or load other
 * scenes.
 */
using UnityEngine;
using System.Collections;
using GooglePlayGames;
using UnityEngine.SocialPlatforms;

public class LeaderBoardScript : MonoBehaviour {

	/// <summary>
	/// Leaderboard id, set in the inspector; it is used both to show the leaderboard and to report
	/// a score.
	/// </summary>
	public string leaderboard;
	// Use this for initialization

	IEnumerator Start () {
		yield return new WaitForSeconds (2);
		// Sign-in is skipped when offline; LogIn is public and can be called again later.
		if (Application.internetReachability != NetworkReachability.NotReachable)
		{
			LogIn ();
		}
	}

	void Awake()
	{
		// recommended for debugging:
		GooglePlayGames.PlayGamesPlatform.DebugLogEnabled = true;
		// Activate the Google Play Games platform
		GooglePlayGames.PlayGamesPlatform.Activate ();
	}


	public void LogIn()
	{
		// The result is only logged; the signed-in state is read later from
		// Social.localUser.authenticated.
		Social.localUser.Authenticate ((bool success) =>{
			if(success)
			{
				
				Debug.Log ("Login Sucess");
			}
			else{
				Debug.Log("Login failed");
			}
		});
	}

	public void OnShowLeaderBoard()
	{
		if (Application.internetReachability != NetworkReachability.NotReachable) 
		{
			((PlayGamesPlatform)Social.Active).ShowLeaderboardUI (leaderboard);
		}
	}

	public void OnAddScoreToLeaderBorad(){

		if (Application.internetReachability != NetworkReachability.NotReachable) {
			if (Social.localUser.authenticated) {
				// Reports a fixed score of 100. Nothing is sent unless the device is online and
				// the user is signed in.
				Social.ReportScore (100, leaderboard, (bool success) => {
				if (success) {
					Debug.Log ("Update Score Success");
				} else {
					Debug.Log ("Update Score Fail");
				}
			});
			}
		}
	}

	public void OnLogOut()
	{
		((PlayGamesPlatform)Social.Active).SignOut(); 
	}

	public void OnNextScene()
	{
		Application.LoadLevel (1);
	
	}

	public void OnNotificationScene()
	{
		Application.LoadLevel (3);

	}
}
