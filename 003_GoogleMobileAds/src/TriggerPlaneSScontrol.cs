using UnityEngine;

public class TriggerPlaneSScontrol : MonoBehaviour {
	public Simon_gameControl obj_SimonGC;
	
	public bool spawnSwitch;
	public float time, timer;
	
	void Update(){
		if(spawnSwitch){
			timer += Time.deltaTime;
			time = Mathf.Floor(timer);
			
			if(time > .5){
				spawnSwitch = false;
			}
		}
	}
}
