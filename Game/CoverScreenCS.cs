/*
 * Places the cover at x 0.4 for "show" and at x -10 for "hide"; any other action is ignored.
 */
using UnityEngine;

public class CoverScreenCS : MonoBehaviour {

	public void MoveCover(string action){
		if(action == "show"){
			transform.position = new Vector3(0.4f,4f,-4f);			
		}
		
		if(action == "hide"){
			transform.position = new Vector3(-10f,4f,-4f);			
		}
		
	}
}
