/*
 * Manages power-up stars and the score multiplier: keys s and n spawn a multiplier star or an
 * extra-time star, and m and i log state. SpawnPowerUp runs as a coroutine so it can wait a frame
 * after destroying an old star before spawning the new one. It then sets the new star's ability
 * and multiplier.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class CGC_Code : MonoBehaviour
{
	public GameObject obj_powerupStar;
	public int scoreMultiplier;
	public GameObject obj_Star1;
	public GameObject obj_Star2;

	public virtual void  Update (){
		if(Input.GetKeyDown("s"))
			StartCoroutine(SpawnPowerUp("scoremultiply"));
		if(Input.GetKeyDown("n"))
			StartCoroutine(SpawnPowerUp("addtime"));
		if(Input.GetKeyDown("m"))
			Debug.Log("Multiplier: " + scoreMultiplier);
		if(Input.GetKeyDown("i"))
			Debug.Log("Obj_Star1: " + obj_Star1);
	}

	public virtual void  Start (){
		// Only call this to reset the multiplier;
		SetScoreMultiplier(0);
	}

	public virtual IEnumerator SpawnPowerUp (string ability)
	{
		if(ability == "scoremultiply")
		{
			// set the scoremultiplier to 2.
			SetScoreMultiplier(2);
			//if obj_star is not created yet...
			if(obj_Star1 == null)
				//Instantiate the prefab.
				obj_Star1 = (GameObject)Instantiate(obj_powerupStar);
			//else if the obj_star is not empty
			else if(obj_Star1 != null)
			{
				//Destroy the object.
				Destroy(obj_Star1);
				// Destroy takes effect at the end of the frame, so waiting one frame removes the
				// old star before its replacement appears.
				yield return null;
				//re-instantiate the prefab.
				obj_Star1 = (GameObject)Instantiate(obj_powerupStar);
			}
			//Set multipler and ability to correct objects.
			((PowerUpBehaviourScriptNEW)(obj_Star1.GetComponent(typeof(PowerUpBehaviourScriptNEW)))).ability = "scoremultiply";
			((PowerUpBehaviourScriptNEW)(obj_Star1.GetComponent(typeof(PowerUpBehaviourScriptNEW)))).multiplier = scoreMultiplier;
			
		}
		else if(ability == "addtime")
		{
			// Each addtime spawn overwrites obj_Star2 without destroying the earlier star.
			obj_Star2 = (GameObject)Instantiate(obj_powerupStar);
			((PowerUpBehaviourScriptNEW)(obj_Star2.GetComponent(typeof(PowerUpBehaviourScriptNEW)))).ability = "addtime";
		}
	}

	/// <summary>
	/// Adds x to the multiplier, but an x of 0 resets it to 1; from 1, each scoremultiply call adds
	/// 2, giving 3, then 5.
	/// </summary>
	public virtual void SetScoreMultiplier (int x)
	{
		//Add x to the multiplier every call
		scoreMultiplier = (scoreMultiplier+x);
		//If x equals 0, reset the multiplier back to 1
		if(x == 0)
			scoreMultiplier =1;
	}
}
