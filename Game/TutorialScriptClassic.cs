/*
 * Runs each Classic tutorial sheet clone and the tutorial's hand clone. A left click on a sheet
 * finds the TutorialController by tag and, going by the sheet's own GameObject name, either moves
 * on to another sheet through TutorialSheetAnim or sets a step flag and hides the screen cover, or
 * skips or ends the tutorial. The hand clone reads tutStep in Start. At step 4 or 5 it places
 * itself, slides upward by a distance chosen from aRatio, and then hands over to the controller's
 * TutInstHand. The static handActive flag ties the instances together: clearing it removes any
 * hand clone on its next Update.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using Boo.Lang;
using System.Collections;
using System.Collections.Generic;

[Serializable]
public class TutorialScriptClassic : MonoBehaviour 
{
	public GameObject obj_TCont;
	public GameObject hand;
	/// <summary>
	/// One flag is shared by every instance. HandMove sets it, and it is cleared by a click on
	/// sheet 4 or sheet 5 or by the "u" key.
	/// </summary>
	[System.NonSerialized]
	public static bool handActive;
	public GameObject obj_CGC;
	/// <summary>
	/// This is copied from Classic_gameControl in Start. HandMove compares it as an exact string,
	/// so "0.6" would match none of its cases.
	/// </summary>
	public string aRatio;
	
	public virtual void Start()
	{
		// Start expects objects tagged TutorialController and GameController to exist. If either
		// FindWithTag call returns null, the GetComponent calls that follow throw.
		GameObject obj = GameObject.FindWithTag("TutorialController");
		obj_CGC = GameObject.FindWithTag("GameController");
		aRatio = ((Classic_gameControl) obj_CGC.GetComponent(typeof(Classic_gameControl))).aRatio;
		Debug.Log(RuntimeServices.op_Addition("aRatio Tut: ", aRatio));
		// Only the hand clone moves. Step 4 starts it at x -0.68 and step 5 at x -1.8, both at y
		// 3.6 and z -7. Any other tutStep leaves the hand where it was spawned, with no motion
		// started.
		if (gameObject.name == "hand(Clone)" && ((TutorialController) obj.GetComponent(typeof(TutorialController))).tutStep == 4)
		{
			transform.position = new Vector3(-0.68f, 3.6f, -7f);
			HandMove(4);
		}
		else if (gameObject.name == "hand(Clone)" && ((TutorialController) obj.GetComponent(typeof(TutorialController))).tutStep == 5)
		{
			transform.position = new Vector3(-1.8f, 3.6f, -7f);
			HandMove(5);
		}
	}

	public virtual void Update()
	{
		// This clears handActive for every instance, and the check below then removes the hand
		// clone.
		if (Input.GetKeyDown("u"))
		{
			handActive = false;
		}
		// Sheets never match this name, so only the hand is destroyed here.
		if (gameObject.name == "hand(Clone)" && !handActive)
		{
			UnityEngine.Object.Destroy(gameObject);
		}
	}

	public virtual void OnMouseOver()
	{
		// The hand ignores clicks. The controller is looked up again on every click.
		if (Input.GetMouseButtonDown(0) && gameObject.name != "hand(Clone)")
		{
			obj_TCont = GameObject.FindWithTag("TutorialController");
			if (gameObject.name == "C_Tut_skip(Clone)")
			{
				((TutorialController) obj_TCont.GetComponent(typeof(TutorialController))).SkipTutorial();
			}
			else if (gameObject.name == "C_Tut_1(Clone)")
			{
				((TutorialController) obj_TCont.GetComponent(typeof(TutorialController))).TutorialSheetAnim(2, false);
			}
			// This starts a second if chain, but the names are all distinct, so at most one branch
			// runs per click.
			if (gameObject.name == "C_Tut_2(Clone)")
			{
				((TutorialController) obj_TCont.GetComponent(typeof(TutorialController))).TutorialSheetAnim(3, false);
			}
			else if (gameObject.name == "C_Tut_3(Clone)")
			{
				// Sheet 3 removes the skip sheet, found by its name, then hides the cover and
				// removes itself.
				GameObject obj = GameObject.Find("C_Tut_skip(Clone)");
				UnityEngine.Object.Destroy(obj);
				((TutorialController) obj_TCont.GetComponent(typeof(TutorialController))).obj_CGC.ScreenCover.MoveCover("hide");
				UnityEngine.Object.Destroy(gameObject);
			}
			else if (gameObject.name == "C_Tut_4(Clone)")
			{
				// Clearing handActive here removes the hand before play resumes under step4Action.
				handActive = false;
				((TutorialController) obj_TCont.GetComponent(typeof(TutorialController))).step4Action = true;
				((TutorialController) obj_TCont.GetComponent(typeof(TutorialController))).obj_CGC.ScreenCover.MoveCover("hide");
				UnityEngine.Object.Destroy(gameObject);
			}
			if (gameObject.name == "C_Tut_401(Clone)")
			{
				((TutorialController) obj_TCont.GetComponent(typeof(TutorialController))).TutorialSheetAnim(5, false);
				UnityEngine.Object.Destroy(gameObject);
			}
			else if (gameObject.name == "C_Tut_5(Clone)")
			{
				// Sheet 5 stops the hand but stays in place; only sheet 6 is brought in.
				handActive = false;
				((TutorialController) obj_TCont.GetComponent(typeof(TutorialController))).TutorialSheetAnim(6, false);
			}
			else if (gameObject.name == "C_Tut_6(Clone)")
			{
				StartCoroutine(((TutorialController) obj_TCont.GetComponent(typeof(TutorialController))).Step6(true, false));
				UnityEngine.Object.Destroy(gameObject);
			}
			else if (gameObject.name == "C_Tut_7(Clone)")
			{
				((TutorialController) obj_TCont.GetComponent(typeof(TutorialController))).step7Action = true;
				((TutorialController) obj_TCont.GetComponent(typeof(TutorialController))).obj_CGC.ScreenCover.MoveCover("hide");
				UnityEngine.Object.Destroy(gameObject);
			}
			else if (gameObject.name == "C_Tut_8(Clone)")
			{
				((TutorialController) obj_TCont.GetComponent(typeof(TutorialController))).TutorialSheetAnim(9, false);
			}
			else if (gameObject.name == "C_Tut_9(Clone)")
			{
				((TutorialController) obj_TCont.GetComponent(typeof(TutorialController))).TutorialSheetAnim(10, false);
			}
			else if (gameObject.name == "C_Tut_10(Clone)")
			{
				((TutorialController) obj_TCont.GetComponent(typeof(TutorialController))).TutorialSheetAnim(11, false);
			}
			else if (gameObject.name == "C_Tut_11(Clone)")
			{
				((TutorialController) obj_TCont.GetComponent(typeof(TutorialController))).TutorialSheetAnim(1101, false);
				UnityEngine.Object.Destroy(gameObject);
			}
			else if (gameObject.name == "C_Tut_1101(Clone)")
			{
				((TutorialController) obj_TCont.GetComponent(typeof(TutorialController))).step11Action = true;
				((TutorialController) obj_TCont.GetComponent(typeof(TutorialController))).obj_CGC.ScreenCover.MoveCover("hide");
				UnityEngine.Object.Destroy(gameObject);
			}
			else if (gameObject.name == "C_Tut_12(Clone)")
			{
				((TutorialController) obj_TCont.GetComponent(typeof(TutorialController))).TutorialSheetAnim(13, false);
			}
			else if (gameObject.name == "C_Tut_13(Clone)")
			{
				// Sheet 13 does nothing on a click.
				return;
			}
			else if (gameObject.name == "C_Tut_end(Clone)")
			{
				((TutorialController) obj_TCont.GetComponent(typeof(TutorialController))).EndTut();
			}
		}
	}

	/// <summary>
	/// HandMove sets handActive and chooses an end point from step and aRatio. HandAnim then moves
	/// the hand there.
	/// </summary>
	public virtual void HandMove(int step)
	{
		obj_TCont = GameObject.FindWithTag("TutorialController");
		handActive = true;
		if (gameObject != null)
		{
			Vector3 start = gameObject.transform.position;
			// At 1.5, t goes from 0 to 1 in about 0.67 seconds.
			float speed = 1.5f;
			// If the step or aRatio matches no case below, end stays (0,0,0) and the hand slides
			// toward the world origin.
			Vector3 end = new Vector3();
			Debug.Log(RuntimeServices.op_Addition("aRatio: ", aRatio));
			// For example, step 4 with aRatio "0.60" from (-0.68, 3.6, -7) gives an end of (-0.68,
			// 7.3, -7).
			if (step == 4)
			{
				if (aRatio == "0.67")
				{
					end = start + new Vector3(0f, 3f, 0f);
				}
				else if (aRatio == "0.75")
				{
					end = start + new Vector3(0f, 3f, 0f);
				}
				else if (aRatio == "0.60")
				{
					end = start + new Vector3(0f, 3.7f, 0f);
				}
				else if (aRatio == "0.62" || aRatio == "0.63")
				{
					end = start + new Vector3(0f, 3.7f, 0f);
				}
				else if (aRatio == "0.56")
				{
					end = start + new Vector3(0f, 3.65f, 0f);
				}
			}
			else if (step == 5)
			{
				// Step 5 uses longer lifts than step 4: 3.4, 4.1 or 3.9.
				if (aRatio == "0.67")
				{
					end = start + new Vector3(0f, 3.4f, 0f);
				}
				else if (aRatio == "0.75")
				{
					end = start + new Vector3(0f, 3.4f, 0f);
				}
				else if (aRatio == "0.60")
				{
					end = start + new Vector3(0f, 4.1f, 0f);
				}
				else if (aRatio == "0.62" || aRatio == "0.63")
				{
					end = start + new Vector3(0f, 4.1f, 0f);
				}
				else if (aRatio == "0.56")
				{
					end = start + new Vector3(0f, 3.9f, 0f);
				}
			}
			StartCoroutine(HandAnim(start, speed, end));
		}
	}

	public virtual IEnumerator HandAnim(Vector3 start, float speed, Vector3 end)
	{
		obj_TCont = GameObject.FindWithTag("TutorialController");
		// handActive is checked only once, here. If it is cleared mid-slide, Update destroys the
		// hand instead.
		if (handActive)
		{
			float t = 0;
			while (t < 1)
			{
				// On the last frame t can pass 1, but Vector3.Lerp clamps t to 0…1, so the hand
				// stops exactly at end.
				t += Time.deltaTime * speed;
				gameObject.transform.position = Vector3.Lerp(start, end, t);
				yield return null;
			}
			// The hand pauses for 1.5 s at the top, then removes itself. TutInstHand is asked for
			// the next hand, so the motion repeats for as long as the step lasts.
			yield return new WaitForSeconds(1.5f);
			UnityEngine.Object.Destroy(gameObject);
			((TutorialController) obj_TCont.GetComponent(typeof(TutorialController))).TutInstHand();
		}
	}
}
