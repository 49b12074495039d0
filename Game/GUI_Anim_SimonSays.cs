/*
 * Slides this object vertically to show or hide it. The slide distance is chosen from a
 * screen-ratio string that Start copies from the game controller. MoveSimonGUI is a coroutine that
 * takes a mode value. "show" moves the object down, "hide" moves it up and then snaps it to a
 * fixed rest position, and "resetpos" snaps it there at once.
 */
using System;
using System.Collections;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class GUI_Anim_SimonSays : MonoBehaviour
{
	public Classic_gameControl obj_GameController;

	public TitleScreenScript obj_TitleScreen;

	public string aRatio;

	public virtual void Start()
	{
		aRatio = obj_GameController.aRatio;
	}

	public virtual IEnumerator MoveSimonGUI(object mode)
	{
		Vector3 start = base.gameObject.transform.position;
		int speed = 9;
		Vector3 end = new Vector3(0f, 0f, 0f);
		// If aRatio matches none of the listed strings, end stays at (0,0,0), so the slide heads
		// to the origin. The same happens when mode is none of the three values.
		if (RuntimeServices.EqualityOperator(mode, "show"))
		{
			if (aRatio == "0.67")
			{
				end = start + new Vector3(0f, -5.8f, 0f);
			}
			else if (aRatio == "0.75")
			{
				end = start + new Vector3(0f, -5.8f, 0f);
			}
			else if (aRatio == "0.60")
			{
				end = start + new Vector3(0f, -5f, 0f);
			}
			else if ((aRatio == "0.62") || (aRatio == "0.63"))
			{
				end = start + new Vector3(0f, -5f, 0f);
			}
			else if (aRatio == "0.56")
			{
				end = start + new Vector3(0f, -5f, 0f);
			}
		}
		else if (RuntimeServices.EqualityOperator(mode, "hide"))
		{
			if (aRatio == "0.67")
			{
				end = start + new Vector3(0f, 5.8f, 0f);
			}
			else if (aRatio == "0.75")
			{
				end = start + new Vector3(0f, 5.8f, 0f);
			}
			else if (aRatio == "0.60")
			{
				end = start + new Vector3(0f, 5f, 0f);
			}
			else if ((aRatio == "0.62") || (aRatio == "0.63"))
			{
				end = start + new Vector3(0f, 5f, 0f);
			}
			else if (aRatio == "0.56")
			{
				end = start + new Vector3(0f, 5f, 0f);
			}
		}
		else if (RuntimeServices.EqualityOperator(mode, "resetpos"))
		{
			ResetPosition();
			yield break;
		}
		float t = 0;
		while (t < 1)
		{
			// With speed 9, t reaches 1 after about 1/9 of a second. At 60 fps t grows by 0.15 a
			// frame and the loop ends after 7 frames; Lerp clamps the overshoot to end.
			t += Time.deltaTime * speed;
			base.gameObject.transform.position = Vector3.Lerp(start, end, t);
			yield return null;
		}
		// After hiding, the lerp endpoint is replaced by the fixed rest position.
		if (RuntimeServices.EqualityOperator(mode, "hide"))
		{
			ResetPosition();
		}
	}

	public virtual void ResetPosition()
	{
		base.transform.position = new Vector3(0f, 13.15f, -5f);
	}

	public virtual void Main()
	{
	}
}
