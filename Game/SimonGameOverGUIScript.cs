/*
 * Shows the game-over results: the parent object named GUI_GameOver_Simon passes show and hide
 * actions to its menu mover and hands the final figures to child text objects. Each child keeps
 * one int and writes it into its TextMesh every frame. Each child fills a name-to-value dictionary
 * and keeps the entry whose key equals its own GameObject name.
 */
using System.Collections.Generic;
using UnityEngine;

public class SimonGameOverGUIScript : MonoBehaviour
{
    public Simon_gameControl obj_GameController;
    public SimonGameOverGUIScript obj_GUIScore;
    public SimonGameOverGUIScript obj_GUIBest;
    public SimonGameOverGUIScript obj_GUILvlAch;
    public SimonGameOverGUIScript obj_GUITime;
    public SimonGameOverGUIScript obj_GUItPopped;
    public int text3D;
    public Dictionary<string, int> GUIDict = new Dictionary<string, int>();

    public void ShowGameOverGUI(string action)
    {

        if (gameObject.name == "GUI_GameOver_Simon"){

            // Unknown actions are only logged, and the message is still sent.
            if (action != "hide&gotomenu" && action != "show" && action != "hide"){
                Debug.Log(" [!] Error in ShowGameOverGUI! action not supported: " + action);
            }

            SendMessage("MoveGameOverMenu", action);

        }//If object name = x end

    }//ShowGameOverGUI end

    public void PushText(int score, int best, int lvlAch, int tPopped, int time)
    {

        if (gameObject.name == "GUI_GameOver_Simon"){

            obj_GUIScore.UpdateGUIText(score, best, lvlAch, tPopped, time);
            obj_GUIBest.UpdateGUIText(score, best, lvlAch, tPopped, time);
            obj_GUILvlAch.UpdateGUIText(score, best, lvlAch, tPopped, time);
            obj_GUItPopped.UpdateGUIText(score, best, lvlAch, tPopped, time);
            obj_GUITime.UpdateGUIText(score, best, lvlAch, tPopped, time);

        }//If game obj name = GUI_GameOver_Simon end

    }//PushText end

    public void ClearDicts()
    {

        if (gameObject.name == "GUI_GameOver_Simon"){
            obj_GUIScore.ClearDict();
            obj_GUIBest.ClearDict();
            obj_GUILvlAch.ClearDict();
            obj_GUItPopped.ClearDict();
            obj_GUITime.ClearDict();
        }//If game obj name = GUI_GameOver_Simon
    }//ClearDicts End

    public void UpdateGUIText(int score, int best, int lvlAch, int tPopped, int time)
    {

        // Dictionary.Add throws on a key that is already present, so ClearDicts must run between
        // two PushText calls or the second call fails here.
        GUIDict.Add("text_Score", score);
        GUIDict.Add("text_Best", best);
        GUIDict.Add("text_Level", lvlAch);
        GUIDict.Add("text_tPopped", tPopped);
        GUIDict.Add("text_Time", time);

        foreach (KeyValuePair<string, int> pair in GUIDict) {
            string key = pair.Key;
            int value = pair.Value;

            // Example: on an object named text_Best, only that key matches and best goes into
            // text3D. A name that matches no key leaves text3D unchanged.
            if (gameObject.name == key){
                text3D = value;
            }
        }

    }//UpdateGUIText end

    public void ClearDict()
    {
        GUIDict.Clear();
    }

    void Update()
    {

        // Every object but the parent refreshes its TextMesh each frame, so it shows 0 until
        // UpdateGUIText has set text3D. Each child must have a TextMesh component.
        if (gameObject.name != "GUI_GameOver_Simon"){
            GetComponent<TextMesh>().text = "" + text3D;
        }//If name != x end

    }//Update end
}
