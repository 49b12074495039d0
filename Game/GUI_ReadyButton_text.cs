/*
 * Shows the given number as "Level: N" on this TextMesh.
 */
using UnityEngine;

public class GUI_ReadyButton_text : MonoBehaviour {
	
	public void UpdateLevel(int lvl){
		GetComponent<TextMesh>().text = "Level: " + lvl;
	}
	
}
