/*
 * Switches off this object's particle emission on the first frame; SmokeEmit takes the flag as an
 * object and unboxes it to bool.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;
	
[System.Serializable]
public class ParticleEffect_smoke : MonoBehaviour {
	
	public bool emit;
	
	// FIRST FRAME UPDATE
	public virtual void Start ()
	{
		emit = false;
		SmokeEmit (emit);
	}
	
	public virtual void SmokeEmit (System.Object emit)
	{
		gameObject.particleSystem.enableEmission = RuntimeServices.UnboxBoolean(emit);
	}
	public virtual void Main ()
	{
	}
}
