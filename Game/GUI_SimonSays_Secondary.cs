/*
 * Broadcasts MoveItem with "end" to this object and its children.
 */
using UnityEngine;

public class GUI_SimonSays_Secondary : MonoBehaviour {
	
	public void EndRound(){
		string reason = "end";
		BroadcastMessage("MoveItem", reason);
	}
}
