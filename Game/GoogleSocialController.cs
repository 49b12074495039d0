/*
 * Connects the game to Google Play Games. Awake activates the Play Games platform with debug
 * logging, so the Social calls made afterwards go through it, and Start signs the local user in.
 * Both upload methods report a score to a leaderboard by string id and only log the result.
 */
using UnityEngine;
using GooglePlayGames;
using UnityEngine.SocialPlatforms;

public class GoogleSocialController : MonoBehaviour {
	
	public bool userAuthenticated;
	
	void Awake(){
		GooglePlayGames.PlayGamesPlatform.DebugLogEnabled = true;
    	GooglePlayGames.PlayGamesPlatform.Activate();
	}
	
	
	// Use this for initialization
	void Start () {
		userAuthenticated = false;
		
		// The flag stays false when sign-in fails.
		Social.localUser.Authenticate((bool success) => {
			if(success){
				userAuthenticated = true;
				Debug.Log("Authenticate called, userAuthenticated: " + userAuthenticated);
			}
		});
	}
	
	private void UploadScoreClassic(long score){
		Debug.Log("UploadScoreClassic Called");
		Debug.Log("userAuthenticated: " + userAuthenticated);
		Social.ReportScore(score, "LEADERBOARD_ID_CLASSIC", (bool success) => {
			if(success){
				Debug.Log("Score logged: " + score);
			}else if(!success){
				Debug.Log("Score upload failed");	
			}
		});
	}
	
	public void UploadeScoreSimon(long score){
		Social.ReportScore(score, "LEADERBOARD_ID_SIMON", (bool success) => {
			if(success){
				Debug.Log("Score submitted: " + score);	
			}
			else if(!success){
				Debug.Log("Score failed to upload");
			}
		});		
	}
}
