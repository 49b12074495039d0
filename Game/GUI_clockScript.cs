/*
 * Runs a countdown shown in the attached GUIText and ends the game when it runs out. PauseTimer
 * resets the deadline to 61 seconds ahead and sets or clears isPaused, and Awake starts the clock
 * paused, so nothing is shown until "unpause" arrives. While unpaused and the controller's
 * status_endGame is false, OnGUI recomputes the remaining time on each pass.
 */
using System;
using UnityScript.Lang;

[Serializable]
public class GUI_clockScript : UnityEngine.MonoBehaviour
{
    public Classic_gameControl obj_GameController;
    public float startTime;
    public int restSeconds;
    public int roundedRestSeconds;
    public int displaySeconds;
    public object displayMinutes;
    public int countDownSeconds;
    public float guiTime;
    public bool isPaused;

    public virtual void Update()
    {
        if (UnityEngine.Input.GetKey(UnityEngine.KeyCode.Escape))
        {
            // Holding Escape keeps moving the deadline to 3 seconds ahead, which cuts the
            // countdown short.
            startTime = UnityEngine.Time.time + 3;
        }
    }

    public virtual void Awake()
    {
        isPaused = true;
    }

    public virtual void ResetTimer()
    {
        startTime = UnityEngine.Time.time + 61;
    }

    public virtual void PauseTimer(object action)
    {
        if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(action, "unpause"))
        {
            ResetTimer();
            isPaused = false;
        }
        if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(action, "pause"))
        {
            isPaused = true;
            ResetTimer();
        }
    }

    public virtual void OnGUI()
    {
        if (!(isPaused || obj_GameController.status_endGame))
        {
            guiTime = startTime - UnityEngine.Time.time;
            // With countDownSeconds at 0, 30.6 s after a reset guiTime is 30.4, and the cast
            // truncates it to 30.
            restSeconds = (int) (countDownSeconds + guiTime);
            // When less than one second is left, the time-up sound plays and EndGame("timeup")
            // starts. This repeats on each pass until isPaused or status_endGame changes.
            if (!(guiTime >= 1))
			{
				guiTime = 0;
				obj_GameController.Audio("timeup", false);
				StartCoroutine_Auto(obj_GameController.EndGame("timeup"));
			}
            roundedRestSeconds = UnityEngine.Mathf.CeilToInt(restSeconds);
            displaySeconds = roundedRestSeconds;
            displayMinutes = roundedRestSeconds / 60;
            // The {00} item formats the whole seconds with no padding, for example 30 or 5.
            string displayText = string.Format("{00}", displaySeconds);
            guiText.text = displayText;
        }
    }

    public virtual void Main()
    {
    }

    public GUI_clockScript()
    {
    }
}
