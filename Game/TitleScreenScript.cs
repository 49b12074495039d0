/*
 * Title menu control, on the menu root and on its Classic and Simon buttons. MoveMenu slides the
 * menu root between shown (0.3, 4, -6) and away (0.3, 14, -6); a click on a mode button sends it
 * away, and the Classic buttons also restart Classic play. CheckFirstTime removes the first-play
 * button once the first play is done.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class TitleScreenScript : MonoBehaviour
{
	public Classic_gameControl obj_CGC;

	// The menu root that moves; the buttons are its children and move with it.
	public GameObject obj_Menu;

	public Vector3 shownPos = new Vector3(0.3f, 4f, -6f);

	public Vector3 awayPos = new Vector3(0.3f, 14f, -6f);

	// "fromclassic" and "endmem" bring the menu into view, "away" sends it off; other modes leave it.
	public virtual IEnumerator MoveMenu(object mode)
	{
		Vector3 end = awayPos;
		if (object.Equals(mode, "fromclassic") || object.Equals(mode, "endmem"))
			end = shownPos;
		else if (!object.Equals(mode, "away"))
			yield break;
		Vector3 start = obj_Menu.transform.position;
		float t = 0;
		while (t < 1)
		{
			t += Time.deltaTime * 9;
			obj_Menu.transform.position = Vector3.Lerp(start, end, t);
			yield return null;
		}
	}

	public virtual void CheckFirstTime()
	{
		// Find returns null once the button is inactive.
		GameObject button = GameObject.Find("ClassicModepmf_Button");
		if (PlayerPrefs.GetInt("FirstPlay") == 1 && button != null)
			button.SetActive(false);
	}

	public virtual void OnMouseOver()
	{
		if (!Input.GetMouseButtonDown(0))
			return;
		if (gameObject.name == "ClassicModepmf_Button" || gameObject.name == "ClassicMode_Button")
		{
			StartCoroutine(MoveMenu("away"));
			obj_CGC.ReStart();
		}
		// TitleScreenScriptCS on the same button restarts Simon.
		else if (gameObject.name == "SimonMode_Button")
			StartCoroutine(MoveMenu("away"));
	}
}
