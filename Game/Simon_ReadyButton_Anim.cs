/*
 * Ready button that swaps its texture and moves between two fixed positions.
 * ShowReadyButton("show") sets the waiting texture, waits 0.5 s and moves the button to x 0.3. A
 * click on the button sets the go texture, waits 0.4 s and hides it at x -6.3.
 */
using System;
using System.Collections;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class Simon_ReadyButton_Anim : MonoBehaviour
{
	public Texture2D tex_waiting;

	public Texture2D tex_kgo;

	public virtual IEnumerator OnMouseOver()
	{
		// OnMouseOver runs on each frame the cursor is over the collider, but only the frame of
		// the press continues.
		if (Input.GetMouseButtonDown(0))
		{
			base.renderer.material.mainTexture = tex_kgo;
			yield return new WaitForSeconds(0.4f);
			StartCoroutine_Auto(ShowReadyButton("hide"));
			yield break;
		}
	}

	public virtual IEnumerator ShowReadyButton(object action)
	{
		if (RuntimeServices.EqualityOperator(action, "show"))
		{
			base.renderer.material.mainTexture = tex_waiting;
			yield return new WaitForSeconds(0.5f);
			base.transform.position = new Vector3(0.3f, 4f, -5f);
			yield break;
		}
		if (RuntimeServices.EqualityOperator(action, "hide"))
		{
			base.transform.position = new Vector3(-6.3f, 4f, -5f);
			yield break;
		}
	}

	public virtual void Main()
	{
	}
}
