/*
 * Slides the Simon-mode game-over menu up or down. The offset depends on the action and on the
 * aspect-ratio string taken from the controller at Start. "show" raises the menu, while "hide" and
 * "hide&gotomenu" lower it by the same amount, and the latter also starts the title screen's
 * "endmem" menu move. "resetpos" snaps the menu to a fixed position with no animation or sound.
 */
using UnityEngine;
using System.Collections;
using Boo.Lang.Runtime;

[System.Serializable]
public class GUI_GameOver_Simon_Anim : MonoBehaviour {

	public TitleScreenScript obj_TitleScreen;
	
	public Classic_gameControl obj_CGC;

	// Variables to store the audio clips we're going to use
	public AudioClip aud_menuwhoosh; 
	
	//resolution
	public string aRatio;
	
	public virtual void Start ()
	{
		aRatio = obj_CGC.aRatio;
	}
	
	public virtual IEnumerator MoveGameOverMenu (object action)
	{
		Vector3 start = this.gameObject.transform.position;
		int speed = 9;
		// If the action or aRatio is not matched, the menu slides to the origin.
		Vector3 end = new Vector3 (0, 0, 0);

		if ((RuntimeServices.EqualityOperator (action, "show"))) {
			if (aRatio == "0.67")
				end = start + new Vector3 (0, 10.7f, 0);
			else if (aRatio == "0.75")
				end = start + new Vector3 (0, 10.7f, 0);
			else if (aRatio == "0.60")
				end = start + new Vector3 (0, 11, 0);
			else if (aRatio == "0.62" || aRatio == "0.63")
				end = start + new Vector3 (0, 11, 0);
			else if (aRatio == "0.56")
				end = start + new Vector3 (0, 11, 0);
		} else if ((RuntimeServices.EqualityOperator (action, "hide"))) {
			if (aRatio == "0.67")
				end = start + new Vector3 (0, -10.7f, 0);
			else if (aRatio == "0.75")
				end = start + new Vector3 (0, -10.7f, 0);
			else if (aRatio == "0.60")
				end = start + new Vector3 (0, -11, 0);
			else if (aRatio == "0.62" || aRatio == "0.63")
				end = start + new Vector3 (0, -11, 0);
			else if (aRatio == "0.56")
				end = start + new Vector3 (0, -11, 0);
		} else if ((RuntimeServices.EqualityOperator (action, "hide&gotomenu"))) {
			if (aRatio == "0.67")
				end = start + new Vector3 (0, -10.7f, 0);
			else if (aRatio == "0.75")
				end = start + new Vector3 (0, -10.7f, 0);
			else if (aRatio == "0.60")
				end = start + new Vector3 (0, -11, 0);
			else if (aRatio == "0.62" || aRatio == "0.63")
				end = start + new Vector3 (0, -11, 0);
			else if (aRatio == "0.56")
				end = start + new Vector3 (0, -11, 0);
			StartCoroutine_Auto (obj_TitleScreen.MoveMenu ("endmem"));
		} else if ((RuntimeServices.EqualityOperator (action, "resetpos"))) {
			ResetPosition ();
			yield break;
		}
		// "resetpos" has already returned above, so every other action, recognised or not, plays
		// the whoosh.
		if ((!RuntimeServices.EqualityOperator (action, "resetpos"))) {
			audio.PlayOneShot (aud_menuwhoosh);
		}

		float t = 0;
		// At speed 9 the slide takes about 1/9 second, and Lerp clamps any overshoot to end.
		while (t < 1) {
			t += Time.deltaTime * (speed);
			this.gameObject.transform.position = Vector3.Lerp (start, end, t);
			yield return null;
		}
	}

	public virtual void ResetPosition ()
	{
		// From here a "show" slide of 10.7 lifts the menu to y 0.7, and a slide of 11 lifts it to
		// y 1.
		transform.position = new Vector3 (0.35f, -10, -5);
	}
}
