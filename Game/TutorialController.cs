/*
 * Runs a numbered tutorial made of instantiated sheet prefabs. Calling TutorialSheetAnim(step,
 * false) destroys the previous sheet's clone by name and starts TutSheetInstDelay. That coroutine
 * plays a sound, waits 0.5 s and calls back with instnext true, which instantiates the new sheet
 * and, on some steps, the hand. The Step methods are triggers that decide when to advance.
 * SkipTutorial and EndTut save FirstPlay and restart the classic game. Steps 401 and 1101 sit
 * between 4 and 5 and between 11 and 12.
 */
using System;
using System.Collections;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class TutorialController : MonoBehaviour
{
	public GameObject tut1;

	public GameObject tut2;

	public GameObject tut3;

	public GameObject tut4;

	public GameObject tut401;

	public GameObject tut5;

	public GameObject tut6;

	public GameObject tut7;

	public GameObject tut8;

	public GameObject tut9;

	public GameObject tut10;

	public GameObject tut11;

	public GameObject tut1101;

	public GameObject tut12;

	public GameObject tut13;

	public GameObject skiptut;

	public GameObject endtut;

	public AudioClip aud_select;

	public TutorialScriptClassic obj_hand;

	public Classic_gameControl obj_CGC;

	/// <summary>
	/// Last step passed to TutorialSheetAnim; here it is only read by the T debug key.
	/// </summary>
	public int tutStep;

	public GameObject hand;

	public bool step4Action;

	public bool step6Action;

	public bool step7Action;

	/// <summary>
	/// Step11 acts only while this flag is true and clears it, so a repeated call does nothing.
	/// </summary>
	public bool step11Action;

	public virtual void Start()
	{
		tutStep = 0;
		step4Action = false;
		step6Action = false;
		step7Action = false;
		step11Action = false;
	}

	public virtual void Update()
	{
		if (Input.GetKeyDown("t"))
		{
			UnityEngine.Debug.Log(RuntimeServices.op_Addition("tut step: ", tutStep));
		}
	}

	public virtual IEnumerator StartTut()
	{
		yield return new WaitForSeconds(0.5f);
		UnityEngine.Object.Instantiate(tut1);
		UnityEngine.Object.Instantiate(skiptut);
		// The first sheet appears 0.5 s after the call, together with the skip button and the
		// screen cover.
		obj_CGC.ScreenCover.MoveCover("show");
	}

	/// <summary>
	/// Clones are found by name, relying on Unity naming each instance as its prefab name plus
	/// "(Clone)". Prefab names must match the C_Tut_N strings, or the old sheet stays on screen. A
	/// step value not listed only updates tutStep.
	/// </summary>
	public virtual void TutorialSheetAnim(int step, bool instnext)
	{
		tutStep = step;
		if (step == 2)
		{
			if (!instnext)
			{
				UnityEngine.Object.Destroy(GameObject.Find("C_Tut_1(Clone)"));
				StartCoroutine_Auto(TutSheetInstDelay(step));
			}
			else if (instnext)
			{
				UnityEngine.Object.Instantiate(tut2);
			}
		}
		else if (step == 3)
		{
			if (!instnext)
			{
				UnityEngine.Object.Destroy(GameObject.Find("C_Tut_2(Clone)"));
				StartCoroutine_Auto(TutSheetInstDelay(step));
			}
			else if (instnext)
			{
				UnityEngine.Object.Instantiate(tut3);
			}
		}
		else if (step == 4)
		{
			if (!instnext)
			{
				UnityEngine.Object.Destroy(GameObject.Find("C_Tut_3(Clone)"));
				StartCoroutine_Auto(TutSheetInstDelay(step));
				// The cover is shown at once, while sheet 4 arrives after the delay.
				obj_CGC.ScreenCover.MoveCover("show");
			}
			else if (instnext)
			{
				UnityEngine.Object.Instantiate(tut4);
				TutInstHand();
			}
		}
		else if (step == 401)
		{
			if (!instnext)
			{
				UnityEngine.Object.Destroy(GameObject.Find("C_Tut_4(Clone)"));
				StartCoroutine_Auto(TutSheetInstDelay(step));
			}
			else if (instnext)
			{
				UnityEngine.Object.Instantiate(tut401);
				TutInstHand();
			}
		}
		else if (step == 5)
		{
			if (!instnext)
			{
				UnityEngine.Object.Destroy(GameObject.Find("C_Tut_4(Clone)"));
				StartCoroutine_Auto(TutSheetInstDelay(step));
			}
			else if (instnext)
			{
				UnityEngine.Object.Instantiate(tut5);
				TutInstHand();
			}
		}
		else if (step == 6)
		{
			if (!instnext)
			{
				UnityEngine.Object.Destroy(GameObject.Find("C_Tut_5(Clone)"));
				StartCoroutine_Auto(TutSheetInstDelay(step));
			}
			else if (instnext)
			{
				UnityEngine.Object.Instantiate(tut6);
			}
		}
		else if (step == 7)
		{
			if (!instnext)
			{
				UnityEngine.Object.Destroy(GameObject.Find("C_Tut_6(Clone)"));
				StartCoroutine_Auto(TutSheetInstDelay(step));
			}
			else if (instnext)
			{
				UnityEngine.Object.Instantiate(tut7);
			}
		}
		else if (step == 8)
		{
			if (!instnext)
			{
				UnityEngine.Object.Destroy(GameObject.Find("C_Tut_7(Clone)"));
				StartCoroutine_Auto(TutSheetInstDelay(step));
			}
			else if (instnext)
			{
				UnityEngine.Object.Instantiate(tut8);
			}
		}
		else if (step == 9)
		{
			if (!instnext)
			{
				UnityEngine.Object.Destroy(GameObject.Find("C_Tut_8(Clone)"));
				StartCoroutine_Auto(TutSheetInstDelay(step));
			}
			else if (instnext)
			{
				UnityEngine.Object.Instantiate(tut9);
			}
		}
		else if (step == 10)
		{
			if (!instnext)
			{
				UnityEngine.Object.Destroy(GameObject.Find("C_Tut_9(Clone)"));
				StartCoroutine_Auto(TutSheetInstDelay(step));
			}
			else if (instnext)
			{
				UnityEngine.Object.Instantiate(tut10);
			}
		}
		else if (step == 11)
		{
			if (!instnext)
			{
				UnityEngine.Object.Destroy(GameObject.Find("C_Tut_10(Clone)"));
				StartCoroutine_Auto(TutSheetInstDelay(step));
			}
			else if (instnext)
			{
				UnityEngine.Object.Instantiate(tut11);
			}
		}
		else if (step == 1101)
		{
			if (!instnext)
			{
				UnityEngine.Object.Destroy(GameObject.Find("C_Tut_11(Clone)"));
				StartCoroutine_Auto(TutSheetInstDelay(1101));
			}
			else if (instnext)
			{
				UnityEngine.Object.Instantiate(tut1101);
			}
		}
		else if (step == 12)
		{
			if (!instnext)
			{
				UnityEngine.Object.Destroy(GameObject.Find("C_Tut_1101(Clone)"));
				StartCoroutine_Auto(TutSheetInstDelay(step));
			}
			else if (instnext)
			{
				UnityEngine.Object.Instantiate(tut12);
			}
		}
		else if (step == 13)
		{
			if (!instnext)
			{
				UnityEngine.Object.Destroy(GameObject.Find("C_Tut_12(Clone)"));
				StartCoroutine_Auto(TutSheetInstDelay(step));
			}
			else if (instnext)
			{
				// The last sheet comes with the end button, which leads on to EndTut.
				UnityEngine.Object.Instantiate(tut13);
				UnityEngine.Object.Instantiate(endtut);
			}
		}
	}

	/// <summary>
	/// Needs an AudioSource on this object. For example, step 3 destroys C_Tut_2(Clone), plays the
	/// sound, and 0.5 s later instantiates tut3.
	/// </summary>
	public virtual IEnumerator TutSheetInstDelay(int step)
	{
		audio.PlayOneShot(aud_select);
		yield return new WaitForSeconds(0.5f);
		TutorialSheetAnim(step, true);
	}

	public virtual void TutInstHand()
	{
		UnityEngine.Object.Instantiate(hand);
	}

	public virtual IEnumerator Step3(bool bSpawned)
	{
		// Advances only when something was spawned and sheet 3 has already been removed; it waits
		// 1 s and then moves to step 4.
		if (bSpawned && GameObject.Find("C_Tut_3(Clone)") == null)
		{
			yield return new WaitForSeconds(1f);
			TutorialSheetAnim(4, false);
			obj_CGC.ScreenCover.MoveCover("show");
		}
	}

	public virtual IEnumerator Step4(bool bPopped)
	{
		if (bPopped)
		{
			yield return new WaitForSeconds(0.3f);
			TutorialSheetAnim(401, false);
		}
	}

	/// <summary>
	/// The first call, with startAction, hides the cover so the player can act. A later call, with
	/// bDragged, shows the cover again, waits 0.3 s and advances to step 7.
	/// </summary>
	public virtual IEnumerator Step6(bool startAction, bool bDragged)
	{
		if (startAction)
		{
			obj_CGC.ScreenCover.MoveCover("hide");
			step6Action = true;
		}
		else if (bDragged)
		{
			obj_CGC.ScreenCover.MoveCover("show");
			yield return new WaitForSeconds(0.3f);
			TutorialSheetAnim(7, false);
		}
	}

	/// <summary>
	/// Not a coroutine, so step 8 starts with no wait beyond TutSheetInstDelay's 0.5 s.
	/// </summary>
	public virtual void Step7(bool bFlicked)
	{
		if (bFlicked)
		{
			obj_CGC.ScreenCover.MoveCover("show");
			TutorialSheetAnim(8, false);
		}
	}

	public virtual void Step11()
	{
		if (step11Action)
		{
			step11Action = false;
			TutorialSheetAnim(12, false);
		}
	}

	public virtual void SkipTutorial()
	{
		// Cancels any pending TutSheetInstDelay, so no sheet appears after skipping.
		StopAllCoroutines();
		// FirstPlay is stored before the controller and title-screen calls that follow.
		PlayerPrefs.SetInt("FirstPlay", 1);
		StartCoroutine_Auto(obj_CGC.obj_GUIClassic.MoveMenu("resetpos"));
		obj_CGC.UpdateFirstPlay();
		obj_CGC.obj_GUITitleScreen.CheckFirstTime();
		obj_CGC.UpdateGameMode(1);
		obj_CGC.ReStart();
		obj_CGC.KillBubblesOnScreen();
		// Looks up the clone names C_Tut_1 through C_Tut_15 and destroys each one found.
		for (int i = 1; i < 16; i++)
		{
			string go = RuntimeServices.op_Addition(RuntimeServices.op_Addition("C_Tut_", i.ToString()), "(Clone)");
			GameObject tutObj = GameObject.Find(go);
			if (tutObj != null)
			{
				TutKillObj(tutObj);
			}
			// Only on the last pass, i = 15, are the hand and the skip button also removed.
			if (i != 15)
			{
				continue;
			}
			UnityScript.Lang.Array tutObjs = null;
			tutObjs = new UnityScript.Lang.Array(new string[] { "hand(Clone)", "C_Tut_skip(Clone)" });
			IEnumerator enumerator = UnityRuntimeServices.GetEnumerator(tutObjs);
			while (enumerator.MoveNext())
			{
				object go2 = enumerator.Current;
				object id = go2;
				if (!(go2 is string))
				{
					id = RuntimeServices.Coerce(id, typeof(string));
				}
				tutObj = GameObject.Find((string)id);
				UnityRuntimeServices.Update(enumerator, go2);
				// Find returns null when no object has the name, and TutKillObj ignores null.
				TutKillObj(tutObj);
			}
		}
	}

	public virtual void TutKillObj(GameObject tutObj)
	{
		if (tutObj != null)
		{
			UnityEngine.Object.Destroy(tutObj);
		}
	}

	/// <summary>
	/// Same restart sequence as SkipTutorial, but without stopping coroutines; it removes the end
	/// button and the final sheet.
	/// </summary>
	public virtual void EndTut()
	{
		PlayerPrefs.SetInt("FirstPlay", 1);
		StartCoroutine_Auto(obj_CGC.obj_GUIClassic.MoveMenu("resetpos"));
		obj_CGC.UpdateFirstPlay();
		obj_CGC.obj_GUITitleScreen.CheckFirstTime();
		obj_CGC.UpdateGameMode(1);
		obj_CGC.ReStart();
		obj_CGC.KillBubblesOnScreen();
		UnityEngine.Object.Destroy(GameObject.Find("C_Tut_end(Clone)"));
		UnityEngine.Object.Destroy(GameObject.Find("C_Tut_13(Clone)"));
	}

	public virtual void Main()
	{
	}
}
