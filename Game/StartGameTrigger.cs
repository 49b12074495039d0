/*
 * Waits half a second after being spawned, then loads one of three game scenes chosen by
 * TitleScreenControl.StartGame; any other value loads nothing.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class StartGameTrigger : MonoBehaviour
{
	public virtual IEnumerator Start ()
	{
		//wait half a second to allow the bubble popping sound/animation to play and spawn next prefab.
		yield return new WaitForSeconds(0.5f);
		
		// StartGame must be set before this prefab is spawned, as Menu_Bubble does, and it is read
		// only after the delay.
		if(TitleScreenControl.StartGame == 1)
			//load the first game mode.
			Application.LoadLevel("ClassicMode_480x800_newSprites");
		else if(TitleScreenControl.StartGame == 2)
			//load the second game mode.
			Application.LoadLevel("ClassicMode_480x800_medium");
		else if(TitleScreenControl.StartGame == 3)
			//load the third game mode.
			Application.LoadLevel("ClassicMode_480x800_hard");
	}
}
