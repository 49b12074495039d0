/*
 * Title-screen click handler: the Simon mode button restarts the game and shows the ready button
 * unless firstTimeSimon is 0. The scoreboards button activates Google Play Games once, requests
 * sign-in until it succeeds and opens the leaderboard UI once signed in.
 */
using UnityEngine;

public class TitleScreenScriptCS : MonoBehaviour
{
    public Simon_gameControl obj_SimonGC;
    private bool ShowActive;
    public bool authenticated;
    public AudioClip exp;

    void Start()
    {
        ShowActive = false;
        authenticated = false;
    }

    void OnMouseOver()
    {

        if (Input.GetMouseButtonDown(0)){
            if (gameObject.name == "SimonMode_Button"){

                obj_SimonGC.Restart();

                if (obj_SimonGC.firstTimeSimon != 0){
                    obj_SimonGC.CallReadyButton("show");
                }//If firstTimeSimon != 0 end


            } else if (gameObject.name == "Scoreboards_Button"){

                // ShowActive limits platform activation to the first click after Start.
                if (ShowActive == false){

                    GooglePlayGames.PlayGamesPlatform.DebugLogEnabled = true;
                    // Activate the Google Play Games platform
                    GooglePlayGames.PlayGamesPlatform.Activate();

                    ShowActive = true;
                }//If not showActive end

                if (authenticated == false){
                    // Sign-in is requested until it succeeds; the leaderboard UI opens once it has.
                    Social.localUser.Authenticate((bool success) => {
                        authenticated = success;
                        if (success){
                            Social.ShowLeaderboardUI();
                        }
                    });
                } else {
                    Social.ShowLeaderboardUI();
                }

            } //ElseIf name = x end
        } //If mouse input pressed end
    } //OnMouseOver end
}
