/*
 * One script drives several Simon text labels and picks its role from the GameObject's name:
 * "text_time" shows elapsed seconds, "text_current" shows popped / total, and "text_remaining"
 * shows remaining pops. The counters are static, so a value set through one instance is what
 * another instance displays. The timer starts paused; ResetTimer zeroes it and unpauses it one
 * second later, and each unpaused frame adds that frame's time.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class GUIScriptSimon : MonoBehaviour {
	
	public SimonGameOverGUIScript obj_GUIGameOverCntrl;	
	public GUIScriptSimon obj_textCurrent;
	
	public float startTime;
	public bool isPaused;
	
	public int timerText;
	public float swTimer;
	
	private static int rPops, popped, totalToPop;
	
	public void ShowSimonGUI(string action){
		if(gameObject.name == "GUI_SimonSays"){
			SendMessage("MoveSimonGUI", action);	
		}
	}
	
	public void UpdateXCount(int xPopped, int total){
		if(gameObject.name == "text_remaining"){
			popped = xPopped;
			totalToPop = total;
		}
	}
	
	public void UpdateRPops(int x){
		rPops = x;
	}
	
	void Start(){
		isPaused = true;
	}
	
	void Update(){
		if(gameObject.name == "text_time"){
			GetComponent<TextMesh>().text = "" + timerText;	
		}
		
		if(gameObject.name == "text_current"){
			GetComponent<TextMesh>().alignment = TextAlignment.Center;
			GetComponent<TextMesh>().text = "" + popped + " / " + totalToPop;	
		}
		
		if(gameObject.name == "text_remaining"){
			GetComponent<TextMesh>().text = "" + rPops;	
		}				
		
		if(isPaused == false){
			DoCountUp();
		}
	}
	
	public void ResetTimer(){
		swTimer = 0f;
		
		StartCoroutine(DelayTimer());
	}
	
	public void PauseTimer(string action){
		if(action == "unpause"){
			isPaused = false;	
		}else if(action == "pause"){
			isPaused = true;	
		}
	}
	
	private void DoCountUp(){
		swTimer += Time.deltaTime;
		// Rounds up, so 1.2 s shows as 2.
		timerText = Mathf.CeilToInt(swTimer);
	}
	
	private IEnumerator DelayTimer(){
		yield return new WaitForSeconds(1f);
		isPaused = false;	
	}
}
