using UnityEngine;

public class TriggerPlaneSScontrol : MonoBehaviour {
	public Simon_gameControl obj_SimonGC;
	public Classic_gameControl obj_ClassicGC;
	
	// Launched from the red, green and blue pots; in Classic play a star now and then takes one pot's place.
	public GameObject RedBubble, GreenBubble, BlueBubble, StarBubble;
	// x offsets of the left (red), centre (green) and right (blue) pots from the plane.
	public float[] potOffsets = {-1f, 0f, 1f};
	// One spawn in starChance launches a star.
	public int starChance = 10;
	
	public bool spawnSwitch;
	public float time, timer;
	
	// A tap on the plane launches one bubble from each pot, then holds further taps for a second.
	public void SpawnBubble(){
		if(spawnSwitch){
			return;
		}
		GameObject[] bubbles = {RedBubble, GreenBubble, BlueBubble};
		// Stars are only handled in Classic play (game mode 1).
		if(obj_ClassicGC.gameMode == 1 && Random.Range(0, starChance) == 0){
			int pot = Random.Range(0, bubbles.Length);
			// The star's Start reads this pot to drift the way that pot's bubble would.
			obj_ClassicGC.UpdatePowerUpSpawn(pot);
			bubbles[pot] = StarBubble;
		}
		for(int i = 0; i < bubbles.Length; i++){
			Instantiate(bubbles[i], transform.position + new Vector3(potOffsets[i], 0, 0), Quaternion.identity);
		}
		// Each spawn in live Simon play uses up one of the remaining pops.
		if(obj_SimonGC.gameMode == 2){
			obj_SimonGC.rPopUpdate("minus");
		}
		spawnSwitch = true;
		timer = 0;
	}
	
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
