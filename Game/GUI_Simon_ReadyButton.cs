/*
 * Forwards a ready press to the Simon controller, which starts the level.
 */
using UnityEngine;

public class GUI_Simon_ReadyButton : MonoBehaviour {
	
	public Simon_gameControl obj_GameController;
	
	public void StartTrigger(){	
		obj_GameController.TriggerLevel();
	}
}
