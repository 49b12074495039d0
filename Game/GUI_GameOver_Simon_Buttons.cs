/*
 * Click handler shared by the retry, menu and ready buttons: one script branches on its own
 * GameObject name to move the game-over GUI, restart play or trigger a level through the Simon
 * game controller.
 */
using UnityEngine;

public class GUI_GameOver_Simon_Buttons : MonoBehaviour
{
    public Simon_gameControl obj_SimonGCntrl;
    public SimonGameOverGUIScript obj_GOCntrl;
    public GUIScriptSimon obj_GUICntrl;
    public TutorialControllerSimon obj_TContSimon;

    /// <summary>
    /// OnMouseOver runs every frame while the pointer is over this object's collider, and
    /// GetMouseButtonDown makes each action fire only on the frame the left button goes down.
    /// </summary>
    void OnMouseOver()
    {
        if (Input.GetMouseButtonDown(0)){
            if (gameObject.name == "Simon_GameOver_Retry"){

                obj_GOCntrl.ShowGameOverGUI("hide");
                obj_SimonGCntrl.Restart();
                obj_SimonGCntrl.CallReadyButton("show");

            } else if (gameObject.name == "Simon_GameOver_Menu"){

                obj_GOCntrl.ShowGameOverGUI("hide&gotomenu");
                obj_SimonGCntrl.CallReadyButton("resetpos");
                obj_GUICntrl.ShowSimonGUI("resetpos");

            } else if (gameObject.name == "GUI_SimonSays_ReadyButton"){

                obj_SimonGCntrl.TriggerLevel();

                //Start Tutorial - Step 5! Color match and start game!
                if (obj_SimonGCntrl.gameMode == 7){
                    obj_SimonGCntrl.obj_coverScreen.MoveCover("hide");
                } //If game mode = 7 end

            } //If it is a button below this script end
        } //If mouse left button clicked end
    } //OnMouseOver end

    public void CallReadyButton(string action)
    {
        // Only the ready button forwards the action, and SendMessage delivers it to a
        // ShowReadyButton method on a component of this same GameObject, so that object must carry
        // one.
        if (gameObject.name == "GUI_SimonSays_ReadyButton"){
            SendMessage("ShowReadyButton", action);
        }
    }
}
