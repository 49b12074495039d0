using System;
using UnityEngine;
	
[System.Serializable]
public class cloud_behaviour : MonoBehaviour {
	
	// FIRST FRAME UPDATE
	public virtual void Start ()
	{
	}
	
	// UPDATE IS CALLED ONCE PER FRAME
	public virtual void Update ()
	{
	}
	public virtual void Main ()
	{
	}
}
