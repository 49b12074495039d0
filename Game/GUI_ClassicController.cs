/*
 * Slides the menu object up or down by a distance chosen from the game controller's aspect-ratio
 * string, animating the move as a coroutine. It also forwards timer start, reset and add-time
 * requests to the linked timer object. MoveMenu reads obj_GameController, so that field must be
 * assigned before the coroutine runs.
 */
using System;
using System.Collections;
using UnityScript.Lang;

[Serializable]
public class GUI_ClassicController : UnityEngine.MonoBehaviour
{
    public GUIScript obj_timer;
    public CameraScript obj_camera;
    public Classic_gameControl obj_GameController;

    public virtual void Start()
    {
    }

    /// <summary>
    /// Mode "start" moves the menu down and "end" moves it up: by 5.7 units for ratios "0.67" and
    /// "0.75", and by 5 units for "0.60", "0.62", "0.63" and "0.56". Mode "resetpos" jumps to a
    /// fixed position instead. Any other mode or ratio leaves end at the origin, so the menu slides
    /// to (0,0,0).
    /// </summary>
    public virtual IEnumerator MoveMenu(object mode)
    {
        // The start point is captured once, so the lerp runs between two fixed endpoints while the
        // position changes.
        UnityEngine.Vector3 start = gameObject.transform.position;
        int speed = 9;
        UnityEngine.Vector3 end = new UnityEngine.Vector3(0f, 0f, 0f);
        string aRatio = obj_GameController.aRatio;
        if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(mode, "start"))
        {
            if (aRatio == "0.67")
            {
                end = start + new UnityEngine.Vector3(0f, -5.7f, 0f);
            }
            else if (aRatio == "0.75")
            {
                end = start + new UnityEngine.Vector3(0f, -5.7f, 0f);
            }
            else if (aRatio == "0.60")
            {
                end = start + new UnityEngine.Vector3(0f, -5f, 0f);
            }
            else if (aRatio == "0.62" || aRatio == "0.63")
            {
                end = start + new UnityEngine.Vector3(0f, -5f, 0f);
            }
            else if (aRatio == "0.56")
            {
                end = start + new UnityEngine.Vector3(0f, -5f, 0f);
            }
        }
        else if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(mode, "end"))
			if (aRatio == "0.67")
			{
				end = start + new UnityEngine.Vector3(0f, 5.7f, 0f);
			}
			else if (aRatio == "0.75")
			{
				end = start + new UnityEngine.Vector3(0f, 5.7f, 0f);
			}
			else if (aRatio == "0.60")
			{
				end = start + new UnityEngine.Vector3(0f, 5f, 0f);
			}
			else if (aRatio == "0.62" || aRatio == "0.63")
			{
				end = start + new UnityEngine.Vector3(0f, 5f, 0f);
			}
			else if (aRatio == "0.56")
			{
				end = start + new UnityEngine.Vector3(0f, 5f, 0f);
			}
        // This is checked after the offset branches, whose end value goes unused for this mode,
        // and the coroutine stops without animating.
        if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(mode, "resetpos"))
        {
            transform.position = new UnityEngine.Vector3(-1.3f, 12.4f, -7.2f);
            yield break;
        }
        float t = 0;
        while (t < 1)
        {
            // t grows by nine times the frame time, so the slide lasts about 1/9 s. At 60 fps each
            // frame adds about 0.15, so t reaches 1 in 7 frames, and Lerp clamps any t above 1 so
            // the last frame lands exactly on end.
            t += UnityEngine.Time.deltaTime * speed;
            gameObject.transform.position = UnityEngine.Vector3.Lerp(start, end, t);
            yield return null;
        }
    }

    public virtual void StartTimer()
    {
        // Starting the timer passes the "unpause" action to the timer object's PauseTimer.
        obj_timer.PauseTimer("unpause");
    }

    public virtual void ResetTimer()
    {
        obj_timer.ResetTimer();
    }

    public virtual void AddTime()
    {
        obj_timer.AddTime();
    }

    public virtual void Main()
    {
    }

    public GUI_ClassicController()
    {
    }
}
