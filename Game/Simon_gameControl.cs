/*
 * Runs Simon Says play. Each level appends random colours to PopList, flashes one card per colour
 * behind the cover, then checks each popped bubble's tag against the list in order. A full match
 * wins the round and raises the level; a wrong colour ends the run with a score, a high-score save
 * and upload, and the game-over screens. gameMode is passed to child objects through broadcasts.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Simon_gameControl : MonoBehaviour {
	
	public GameObject FlashCard_red,FlashCard_gre,FlashCard_blu,FlashCard_yel,FlashCard_cya,FlashCard_pur;
	public GUIScriptSimon obj_SimonGUIController, obj_SimonGUIcurrent, obj_SimonGUIremaining, obj_GUITimer;
	public SimonGameOverGUIScript obj_SimonGOCntrl;
	public GUI_GameOver_Simon_Buttons obj_startTrigger;
	public TriggerPlaneSScontrol obj_triggerPlane;
	public CoverScreenCS obj_coverScreen;
	public AdMobScript obj_AdMob;
	public GameOverReasonCS obj_GameOverReason;
	public GameObject BubbleKillCollider;
	public AudioClip aud_EndLevelDing, aud_lose;
	
	/// <summary>
	/// Index order matters: live play picks any index at random, while the tutorial uses 0 then 1,
	/// red then green. The names match the tags compared in CompareTags and the keys in
	/// GameOverReasonCS.
	/// </summary>
	private static string[] ColourList = new string[]
	{
		"RedBubble",
		"GreenBubble",
		"BlueBubble",
		"YellowBubble",
		"CyanBubble",
		"PurpleBubble",
	};
	
	public int score, HighScoreSimon, best, time;
	/// <summary>
	/// Popped counts correct pops in this round, tPopped counts them over the whole run, and bonus
	/// adds up the pops left unused at each win.
	/// </summary>
	public int Popped, tPopped, Level, total_rPops, bonus;
	public GoogleSocialController obj_GooglePlay;
	
	public bool spawnTriggerSwitch;
	public float spawnTriggerTime, spawnTriggerTimer;
	
	public int firstTimeSimon;
	
	public TutorialControllerSimon obj_TutCtrlSimon;
	
	public int gameMode; //0 = null, 1= menu, 2=live/play, 3=flashing, 4=won, 5=lost, 6=swipe update, 7=tutorialLive,

	public bool gameIsLive;
	public GUI_ReadyButton_text LevelText;

	/// <summary>
	/// The first win requests an ad, the second requests a banner, and then the count returns to 0.
	/// </summary>
	int ShowAdCount;
	
	// Use this for initialization
	void Start () {
		// PlayerPrefs.GetInt returns 0 for a missing key, so on a first play firstTimeSimon is 0
		// and Restart starts the tutorial.
		firstTimeSimon = PlayerPrefs.GetInt("FirstPlaySimon");
		PopList = new List<string>();
		HighScoreSimon = PlayerPrefs.GetInt("HighScoreSimon");
		gameMode = 0;
		ShowAdCount = 0;
		
		spawnTriggerSwitch = false;
	}
	
	public void UpdateFirstPlay(){
		firstTimeSimon = PlayerPrefs.GetInt("FirstPlaySimon");
	}
	
	// Update is called once per frame
	void Update () {
		
		// The floor only goes above 0.5 once a whole second has passed, so the switch clears after
		// at least one second.
		if(spawnTriggerSwitch){
			spawnTriggerTimer += Time.deltaTime;
			spawnTriggerTime = Mathf.Floor(spawnTriggerTimer);
			
			if(spawnTriggerTime > .5){
				spawnTriggerSwitch = false;
			}
		}
		
		if(gameMode == 2 || gameMode == 3 || gameMode == 4){
			if(Input.GetKey(KeyCode.Menu)){
				RoundComplete("quit");
			}
		}
		
		if(Input.GetKeyDown("r")){
			PlayerPrefs.SetInt ("FirstPlaySimon", 0);
			UpdateFirstPlay();
		}
	}
	
	
	private List<string> PopList;
	
	private IEnumerator DelayCompareTags(string id){
		yield return new WaitForSeconds(.01f);
		CompareTags(id);
	}
	
	/// <summary>
	/// Resets the run: the level goes back to 1, the counters and lists are cleared, and the high
	/// score is reloaded from the key that the lose path writes.
	/// </summary>
	public void Restart(){
		if(firstTimeSimon == 0){
			UpdateGameMode(7); obj_TutCtrlSimon.StartTut();	
		}
		
		PopList.Clear();
		obj_SimonGOCntrl.ClearDicts();
		HighScoreSimon = PlayerPrefs.GetInt("HighScoreSimon1");
		Level = 1;
		tPopped = 0;
		xCheckInt = 0;
		bonus = 0;
		LevelText.UpdateLevel(Level);		
		rPopIni = true;
		beforeRun = true;
		obj_GUITimer.ResetTimer();
	}
	
	public void UpdateGameMode(int gMode){
		gameMode = gMode;
		BroadcastMessage("SendGameModeToClassic", gMode);
	}
	
	// Menu call to main function
	public void CallReadyButton(string action){
		obj_startTrigger.CallReadyButton(action);	
	}
	
	public void TriggerLevel(){
		if( gameMode != 7 ){
			UpdateGameMode(2);		
			obj_GUITimer.PauseTimer("unpause");
			obj_AdMob.HideBanner();
		}		
		StartCoroutine(DelayStart());
		gameIsLive = true;
		obj_SimonGUIController.ShowSimonGUI("show");
	}
	
	private IEnumerator DelayStart(){
		yield return new WaitForSeconds(.5f); //Delay so the player can see the game is about to start
		// The first level opens with two colours, and each later level appends one to the list
		// kept from the last win, so level 3 plays 4 colours (2 + 1 + 1).
		if(Level <= 1){
			MainFunc(2);	
		}else if(Level > 1){
			MainFunc(1);
		}
	}
	
	private bool beforeRun = true;
	public int xCheckInt;
	
	public void MainFunc(int count){
		beforeRun = false;
		Popped = 0;
		rPopIni = true;
		GenerateBubbleList(count);
	}
	
	private void GenerateBubbleList(int count){
		
		int colourSelect;
		string colourString;
		for(int i = 0; i < count; i++){
			colourSelect = 0;
			if(gameMode == 2){
				colourSelect = Random.Range(0,ColourList.Length);
			}else if(gameMode == 7){
				if(i == 0){
					colourSelect = 0;	
				}else if(i == 1){
					colourSelect = 1;	
				}
			}
			
			colourString = ColourList[colourSelect];
			PopList.Add(colourString);
		}
		
		// Remaining pops start out equal to the sequence length, for example 3 on level 2, and
		// each bubble spawn in live play takes one off through rPopUpdate("minus").
		if(rPopIni){
			rPops = PopList.Count;
			rPopIni = false;	
		}
		
		rPopUpdate("_update_");
		
        xCheckInt = 0;
		obj_SimonGUIremaining.UpdateXCount(Popped, PopList.Count);
		StartCoroutine(DisplayCards());
	}
	
	private int count;
	
	private int rPops;
	private bool rPopIni;
	
	public void rPopUpdate(string reason){ //Remaining pops update
		if(reason == "minus"){
			rPops = rPops-1;
			if(rPops < 0){
				rPops = 0;	
			}
		}
		
		obj_SimonGUIremaining.UpdateRPops(rPops);
	}
	
	private IEnumerator DisplayCards(){
		
		if(!beforeRun){
			obj_coverScreen.MoveCover("show");
			bool gm7 = false;
			if(gameMode == 7){
				gm7 = true;	
			}
			
			UpdateGameMode(3);
			
	        for(int x = 0; x <= PopList.Count-1; x++){
				if(PopList[x] == "RedBubble"){
					Instantiate(FlashCard_red);
				}else if(PopList[x] == "GreenBubble"){
					Instantiate(FlashCard_gre);
				}else if(PopList[x] == "BlueBubble"){
					Instantiate(FlashCard_blu);
				}else if(PopList[x] == "CyanBubble"){
					Instantiate(FlashCard_cya);
				}else if(PopList[x] == "YellowBubble"){
					Instantiate(FlashCard_yel);
				}else if(PopList[x] == "PurpleBubble"){
					Instantiate(FlashCard_pur);
				}
				
				// After the last card is created, the play mode returns and the cover lifts before
				// the final wait; with 3 colours, cards appear at 0, 0.5 and 1 s, and the cover
				// lifts at 1 s.
				if(x == PopList.Count-1){
					UpdateGameMode(2);
					obj_coverScreen.MoveCover("hide");
					
					if(gm7){
						UpdateGameMode(7);
					}
				}
				yield return new WaitForSeconds(.5f);
	        }
		}
    }
	
	/// <summary>
	/// Compares a popped tag with the colour at xCheckInt, the next one expected; calls must stay
	/// below PopList.Count or the lookup throws. The label advances before the check, so a wrong
	/// pop still counts on screen.
	/// </summary>
	public void CompareTags(string tag){
		int theCheck = xCheckInt;
		//gameMode 2 = gameLive, 7 is tutorial
		obj_SimonGUIremaining.UpdateXCount(Popped+1, PopList.Count);
		
        if (tag == PopList[theCheck]){
			xCheckInt++;
			Popped++;
			tPopped++;
			
			if(Popped == PopList.Count){
				if(gameMode == 2){
					RoundComplete ("win"); //Trigger Win
				}else if(gameMode == 7){
					obj_TutCtrlSimon.TutorialSheetAnim(8,false);
					Instantiate(BubbleKillCollider);
					obj_coverScreen.MoveCover("show");
				}
				
			}
        }else if(tag != PopList[theCheck]){
			if(gameMode == 2){
				RoundComplete ("lose"); //Trigger Lose				
				obj_GameOverReason.ReceiveRequired(PopList[theCheck],tag);
			}else if(gameMode == 7){
				obj_TutCtrlSimon.TutorialSheetAnim(701,false);
				
				Instantiate(BubbleKillCollider);
				obj_SimonGUIController.ShowSimonGUI("resetpos");
				obj_coverScreen.MoveCover("show");
				
				Level = 1;
				PopList.Clear();
			}
        }		
	}
	
	//RoundWon or RoundLost, reason is the type
	private void RoundComplete(string reason){
			
		if(reason == "win"){
			GetComponent<AudioSource>().PlayOneShot(aud_EndLevelDing);
			gameMode = 4;
			
			ShowAdCount += 1;
			if(ShowAdCount == 1){
				obj_AdMob.MakeRequest();					
			}
			if(ShowAdCount == 2){
				obj_AdMob.RequestBanner(false);
				ShowAdCount = 0;
			}			
			
			bonus += rPops;
			obj_SimonGUIController.ShowSimonGUI("hide");			
			StartCoroutine(EndLevel("win"));
			
			obj_startTrigger.CallReadyButton("show");
			
			Level += 1;
			LevelText.UpdateLevel(Level);
			
		}else if (reason == "lose"){
			GetComponent<AudioSource>().PlayOneShot(aud_lose);
			gameMode = 5;
			obj_AdMob.MakeRequest();
			obj_AdMob.RequestBanner(false);
			obj_SimonGUIController.ShowSimonGUI("hide");
			
			Instantiate(BubbleKillCollider);
			time = obj_GUITimer.timerText;
			
			// For example, level 3 with 7 total pops, a bonus of 2 and 40 s gives 3*7*6*3 - 160 =
			// 218; a negative result is clamped to 0.
			score = (Level * tPopped) * 6 * (bonus +1) -(time * 4);

			if(score < 0){
				score = 0;	
			}			
			
			if(score >= HighScoreSimon){
				PlayerPrefs.SetInt("HighScoreSimon1", score);
				obj_GooglePlay.UploadeScoreSimon(score);
			}
			
			best = PlayerPrefs.GetInt("HighScoreSimon1");
			
			obj_SimonGOCntrl.PushText(score,best,Level,tPopped,time);
			
			StartCoroutine(EndLevel("roundend"));
		}else if(reason == "quit"){
			gameMode = 0;
			obj_SimonGUIController.ShowSimonGUI("resetpos");
			
			obj_startTrigger.CallReadyButton("hide");
			
			Instantiate(BubbleKillCollider);
			StartCoroutine(EndLevel("quit"));
		}
		
	}
	
	/// <summary>
	/// On quit it shows the cover and broadcasts QuitToMenu at once. Every reason then waits 0.5 s,
	/// covers the screen and clears the bubbles. Only roundend shows the reason for 2.5 s, then the
	/// game-over screen, and then restarts the run.
	/// </summary>
	private IEnumerator EndLevel(string reason){
		if(reason == "quit"){
			obj_coverScreen.MoveCover("show");
			BroadcastMessage("QuitToMenu","endmem");
			obj_AdMob.HideBanner();
		}		
		
		yield return new WaitForSeconds(.5f);		
		obj_coverScreen.MoveCover("show");
		Instantiate(BubbleKillCollider);
		
		if(reason == "roundend"){			
			obj_GameOverReason.CallGameOverReason("show");
			yield return new WaitForSeconds(2.5f);
			
			obj_GameOverReason.CallGameOverReason("hide");
			obj_SimonGOCntrl.ShowGameOverGUI("show");
			Restart();
		}
	}
}
