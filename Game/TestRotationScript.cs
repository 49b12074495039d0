/*
 * Holds rotation settings, with axis defaulting to (90,0,0); Update and Main are empty, so the
 * script moves nothing.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class TestRotationScript : MonoBehaviour
{
	public Transform target;

	public object launchPosition;

	public Vector3 axis;

	public float speed;

	public object dir;

	public object angle;

	public TestRotationScript()
	{
		axis = new Vector3(90f, 0f, 0f);
	}

	public virtual void Update()
	{
	}

	public virtual void Main()
	{
	}
}
