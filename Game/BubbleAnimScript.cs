/*
 * The bubble's wobble animation, on a child of each bubble: setLoop(n) plays the wobble clip
 * "ArmatureAction_001" n times, one after another.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class BubbleAnimScript : MonoBehaviour
{
	// Seconds one play of the wobble clip lasts.
	public float clipLength = 0.5f;

	public virtual void setLoop(int n)
	{
		StartCoroutine(PlayLoops(n));
	}

	public virtual IEnumerator PlayLoops(int n)
	{
		for (int i = 0; i < n; i++)
		{
			animation.Play("ArmatureAction_001");
			yield return new WaitForSeconds(clipLength);
		}
	}
}
