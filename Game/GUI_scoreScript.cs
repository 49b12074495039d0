/*
 * Draws GUIScore as text on the attached GUIText every GUI pass; UpdateScore replaces it with an
 * unboxed integer.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class GUI_scoreScript : MonoBehaviour
{
	public int GUIScore;

	public virtual void OnGUI()
	{
		guiText.text = string.Empty + GUIScore;
	}

	public virtual void UpdateScore(object Score)
	{
		GUIScore = RuntimeServices.UnboxInt32(Score);
	}

	public virtual void Main()
	{
	}
}
