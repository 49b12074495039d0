/*
 * Adds frame time to a timer and destroys its object once the whole seconds counted from that
 * timer reach 0.5.
 */
using UnityEngine;

[System.Serializable]
public class GUI_ScoreFloatUp_onObject : MonoBehaviour
{
	public float timer;
	public int  time;
	public virtual void  Update (){
		timer += Time.deltaTime;
		time = (int)Mathf.Floor(timer);
		// Since time is the timer floored to an int, this first holds when timer reaches 1.0, not
		// 0.5.
		if(time >= 0.5)
			Destroy(gameObject);
	}
}
