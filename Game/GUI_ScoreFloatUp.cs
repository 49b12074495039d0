/*
 * Moves a score popup upward at 0.2 world units per second and destroys it once its world y
 * reaches 0.155.
 */
using UnityEngine;

[System.Serializable]
public class GUI_ScoreFloatUp : MonoBehaviour
{

	public virtual void Update()
	{
		transform.Translate(0, Time.deltaTime * 0.2f, 0);

		//As the game object is floating up, check to see if it's reached a specific height.
		if(transform.position.y >= 0.155f)
			//Destroy the prefab after reaching it's target height.
			Destroy (gameObject);

		
	}
}
