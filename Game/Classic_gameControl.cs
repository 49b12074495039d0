/*
 * Runs the classic colour-matching bubble mode and its tutorial. Update turns touches into taps or
 * drags, and a tap on a bubble or the spawn plane goes to PopLogic. A pair of flash cards, current
 * and next, holds the colour the player must pop. TagCheck compares each popped tag with
 * REQBUBBLE, advancing the cards on a match and calling EndGame on a mismatch. ReStart resets the
 * round's score, bonus and pop counts, and EndGame scales the score, stores the high score and
 * shows the game-over screens; UpdateGameMode also reports each mode change to the Simon
 * interface.
 */
using System;

using Boo.Lang.Runtime;

using UnityEngine;

using UnityScript.Lang;

[Serializable]

public class Classic_gameControl : MonoBehaviour
{
	public string aRatio;

	/// <summary>
	/// Tag of the colour the player must pop now; MoveToCurrent sets it from the current flash card
	/// and TagCheck compares against it.
	/// </summary>
	public string REQBUBBLE;

	public string nBubble;

	public AudioClip Audio_bounce;

	public AudioClip Audio_pop1;

	public AudioClip Audio_pop2;

	public AudioClip Audio_pop3;

	public AudioClip Audio_merge1;

	public AudioClip Audio_merge2;

	public AudioClip Audio_mismatch;

	public AudioClip Audio_timeup;

	public AudioClip Audio_powerup;

	public AudioClip Audio_powerupEnd;

	/// <summary>
	/// Running score for the round; ScorePlus adds to it and EndGame replaces it with the scaled
	/// final value.
	/// </summary>
	public int Score;

	public int HighScore;

	/// <summary>
	/// Star bubbles popped this round; every three add one to a factor in EndGame's final score.
	/// </summary>
	public int Bonus;

	public int mx;

	/// <summary>
	/// Correct colour matches this round, counted in TagCheck and used like Bonus in the final
	/// score.
	/// </summary>
	public int totalPopsInRound;

	public GUIScript obj_GUIScore;

	public GUIScript obj_GUIFlashCurrent;

	public GUIScript obj_GUIFlashNext;

	public int bestScore;

	public GameObject plusone;

	public bool existsMultiplierSprite;

	public bool killExistingMultiplierSprite;

	public bool multiplierActive;

	public GameObject obj_powerupStar;

	/// <summary>
	/// Factor on the two points of an ordinary pop; 1 after a reset, raised by 2 for each score
	/// star.
	/// </summary>
	public int scoreMultiplier;

	public GameObject obj_Star1;

	public GameObject obj_Star2;

	public GameObject obj_GUIFlash_red;

	public GameObject obj_GUIFlash_gre;

	public GameObject obj_GUIFlash_blu;

	public GameObject obj_GUIFlash_cya;

	public GameObject obj_GUIFlash_yel;

	public GameObject obj_GUIFlash_pur;

	public GUI_ClassicController obj_GUIClassic;

	public ClassicGameOverGUIScript obj_GUIgameover;

	public AdMobScript obj_AdMob;

	public TitleScreenScript obj_GUITitleScreen;

	public GameOverReasonScript obj_GOReason;

	public int popID;

	public bool setCurrentFC;

	/// <summary>
	/// True while the first card of a round is being placed; MoveToCurrent clears it after queueing
	/// a second card.
	/// </summary>
	public bool FCInitial;

	/// <summary>
	/// FCCurrent is the card showing the required colour, FCNext the queued one that LoopFlashCard
	/// promotes.
	/// </summary>
	public GameObject FCCurrent;

	public GameObject FCNext;

	public GUIScript obj_GUICurrentText;

	public bool status_endGame;

	public string EndGameReason;

	public GameObject BubbleKillCollider;

	public CoverScreenCS ScreenCover;

	public int touchLimiter;

	public ParticleEffect_smoke obj_SmokeEmitter;

	/// <summary>
	/// Mode values used here: 0 idle, 1 classic play, 5 after game over, 6 tutorial, and 2 and 7
	/// where popped colours go to the Simon interface; touches are read only in 1, 2, 6 and 7.
	/// </summary>
	public int gameMode;

	public float timeSinceTouch;

	public bool runTouchTimer;

	public GameObject touchObject;

	public bool hitValidTarget;

	public int powerUpPotSpawn;

	/// <summary>
	/// Stored FirstPlay flag; 0 when the key is missing, which sends ReStart into the tutorial, and
	/// 1 after UpdateFirstPlay.
	/// </summary>
	public int firstTime;

	public int firstTimeSimon;

	public SimonGC_JSinterface obj_SGCiface;

	public TriggerPlaneSScontrol obj_TriggerPlane;

	public TutorialController obj_TutCtrl;

	/// <summary>
	/// Guards so tutorial steps 3 and 4 react only to the first qualifying tap; ReStart zeroes
	/// both.
	/// </summary>
	public int tutCountN;

	public int tutCountN1;

	public Vector2 touchPos;

	/// <summary>
	/// Starts idle with multiplier 1 and the round flagged as ended, so no touches are read until
	/// ReStart sets a play mode.
	/// </summary>
	public virtual void Start()
	{
		UpdateGameMode(0);
		SetScoreMultiplier(0);
		obj_AdMob.HideAd();
		status_endGame = true;
		firstTime = PlayerPrefs.GetInt("FirstPlay");
		// Once the tutorial has been played, the button found by this name is hidden.
		if (firstTime == 1)
			GameObject.Find("ClassicModepmf_Button").SetActive(false);
		ScreenAspectRatio();
	}

	public virtual void ScreenAspectRatio()
	{
		aRatio = ((StartScript)GameObject.FindWithTag("StartObject").GetComponent(typeof(StartScript))).aRatio;
	}

	public virtual void Update()
	{
		// In classic mode the menu key ends the round through EndGame's quit path.
		if (gameMode == 1)
		{
			if (Input.GetKey(KeyCode.Menu))
			{
				StartCoroutine(EndGame("quit"));
			}
		}
		if (Input.GetKey(KeyCode.Escape))
		{
			Application.Quit();
		}
		// Debug keys: s logs the mode, k logs the multiplier sprite clone, v clears the flash
		// cards.
		if (Input.GetKeyDown("s"))
		{
			Debug.Log(RuntimeServices.op_Addition("Game Mode: ", gameMode));
		}
		if (Input.GetKeyDown("k"))
		{
			Debug.Log(RuntimeServices.op_Addition("G: ", GameObject.Find("multiplierSpriteNEW(Clone)")));
		}
		if (Input.GetKeyDown("v"))
		{
			StartCoroutine(KillFlashCards());
		}
		if (runTouchTimer == true)
		{
			timeSinceTouch += Time.deltaTime;
		}

		RaycastHit hit;
		
		// A tap is a touch whose start and end hit the same collider within 0.12 seconds; anything
		// else counts as a drag.
		if (gameMode == 1 || gameMode == 2 || gameMode == 6 || gameMode == 7)
		{
			RaycastHit hit2;
			GameObject releaseObject = null;
			Touch[] touches = Input.touches;
			for (int i = 0; i < touches.Length; i++)
			{
				if (Input.touches[i].phase == TouchPhase.Began)
				{
					// The start ray reaches 1000 units; touchObject keeps its hit across frames
					// until a valid release clears it.
					if (Physics.Raycast(Camera.main.ScreenPointToRay(Input.GetTouch(i).position), out hit, 1000f))
					{
						touchObject = hit.collider.gameObject;
					}
					// With nothing hit, Update returns at once and skips any remaining touches
					// this frame.
					if (touchObject == null)
					{
						return;
					}
					// Bubbles start the hold timer; the trigger plane is a valid target but leaves
					// the timer off.
					if (touchObject.tag == "RedBubble" || touchObject.tag == "GreenBubble" || touchObject.tag == "BlueBubble" || touchObject.tag == "YellowBubble" || touchObject.tag == "CyanBubble" || touchObject.tag == "PurpleBubble" || touchObject.tag == "StarBubble" || touchObject.tag == "BombBubble")
					{
						runTouchTimer = true;
						hitValidTarget = true;
					}
					else if (touchObject.tag == "touchTriggerPlane")
					{
						hitValidTarget = true;
					}
				}
				if (Input.touches[i].phase == TouchPhase.Ended && hitValidTarget == true)
				{
					runTouchTimer = false;
					hitValidTarget = false;
					// The release ray reaches only 90 units; a miss leaves releaseObject null,
					// which differs from touchObject and so counts as a drag.
					if (Physics.Raycast(Camera.main.ScreenPointToRay(Input.GetTouch(i).position), out hit2, 90f))
					{
						releaseObject = hit2.collider.gameObject;
					}
					if (touchObject == releaseObject)
					{
						// For example, a release 0.08 s after touching a bubble pops it, while 0.2
						// s routes to TouchDrag.
						if (timeSinceTouch <= 0.12f)
						{
							PopLogic(touchObject, releaseObject);
						}
						else if (timeSinceTouch > 0.12f)
						{
							TouchDrag();
						}
					}
					else if (touchObject != releaseObject)
					{
						TouchDrag();
					}
					// Cleared so the next touch starts from zero with no leftover target.
					timeSinceTouch = 0;
					touchObject = null;
					releaseObject = null;
				}
			}
		}
	}

	/// <summary>
	/// Only tutorial step 6 reacts to drags: it advances the step once and clears step6Action, so
	/// later drags do nothing.
	/// </summary>
	public virtual void TouchDrag()
	{
		if (gameMode == 6 && obj_TutCtrl.tutStep == 6)
		{
			if (obj_TutCtrl.step6Action == true)
			{
				Debug.Log("Step 6 Touch Drag called");
				StartCoroutine(obj_TutCtrl.Step6(false, true));
				obj_TutCtrl.step6Action = false;
			}
		}
	}

	/// <summary>
	/// Handles a tap, where touched and released are the same object, by released tag and mode; any
	/// bubble tag is popped at the end whichever branch ran.
	/// </summary>
	public virtual void PopLogic(GameObject touched, GameObject released)
	{
		// Tapping the trigger plane spawns a bubble; in the tutorial this happens once at step 3
		// (tutCountN 0, no C_Tut_3 clone present) or at step 1101 while step11Action is set.
		if (released.tag == "touchTriggerPlane")
		{
			if (gameMode == 1 || gameMode == 2 || gameMode == 7)
			{
				obj_TriggerPlane.SpawnBubble();
			}
			else if (gameMode == 6 && obj_TutCtrl.tutStep == 3 && GameObject.Find("C_Tut_3(Clone)") == null && tutCountN == 0)
			{
				tutCountN++;
				obj_TriggerPlane.SpawnBubble();
				StartCoroutine(obj_TutCtrl.Step3(true));
			}
			else if (gameMode == 6 && obj_TutCtrl.tutStep == 1101 && obj_TutCtrl.step11Action == true)
			{
				obj_TriggerPlane.SpawnBubble();
			}
		}
		if (gameMode == 1)
		{
			if (released.tag == "RedBubble" || released.tag == "GreenBubble" || released.tag == "BlueBubble" || released.tag == "YellowBubble" || released.tag == "CyanBubble" || released.tag == "PurpleBubble")
			{
				if (gameMode == 1 || gameMode == 2)
				{
					// TagCheck advances the cards on a match or starts EndGame on a mismatch; only
					// a match gets the score popup.
					if (TagCheck(released.collider.gameObject.tag))
					{
						ScorePlusObject(released, "popbubble");
					}
					else if (gameMode == 6 && obj_TutCtrl.tutStep == 4 && obj_TutCtrl.step4Action == true)
					{
						obj_TutCtrl.step4Action = false;
						ScreenCover.MoveCover("show");
					}
				}
			}
			else if (released.tag == "StarBubble")
			{
				// Star bubbles raise Bonus, score with the multiplier and grant the power-up named
				// on the bubble.
				Bonus++;
				ScorePlus("bonusbubble");
				Audio("powerup", false);
				string iD = ((BubbleBehaviour_new)released.GetComponent(typeof(BubbleBehaviour_new))).powerUp;
				StartCoroutine(SpawnPowerUp(iD));
			}
		}
		else if (gameMode == 2 || gameMode == 7)
		{
			if (released.tag == "RedBubble" || released.tag == "GreenBubble" || released.tag == "BlueBubble" || released.tag == "YellowBubble" || released.tag == "CyanBubble" || released.tag == "PurpleBubble")
			{
				// These modes pass the colour tag to the Simon interface instead of checking it
				// here.
				obj_SGCiface.SendID(released.tag);
			}
		}
		else if (gameMode == 6)
		{
			// Step 4 accepts one correct pop, showing the plus-one sprite and advancing the step;
			// a wrong colour returns before the final pop, so that bubble stays.
			if (obj_TutCtrl.tutStep == 4 && tutCountN1 == 0 && GameObject.Find("C_Tut_4(Clone)") == null)
			{
				bool flag = TagCheck(released.collider.gameObject.tag);
				if (flag == true)
				{
					tutCountN1++;
					Instantiate(plusone, released.transform.position, released.transform.rotation);
					StartCoroutine(obj_TutCtrl.Step4(true));
				}
				if (flag == false)
				{
					return;
				}
				Debug.Log(RuntimeServices.op_Addition("Step4Action: ", obj_TutCtrl.step4Action));
				if (obj_TutCtrl.tutStep == 4 && obj_TutCtrl.step4Action == true)
				{
					obj_TutCtrl.step4Action = false;
					ScreenCover.MoveCover("show");
				}
			}
		}
		if (released.tag == "RedBubble" || released.tag == "GreenBubble" || released.tag == "BlueBubble" || released.tag == "YellowBubble" || released.tag == "CyanBubble" || released.tag == "PurpleBubble" || released.tag == "StarBubble" || released.tag == "BombBubble")
		{
			timeSinceTouch = 0;
			((BubbleBehaviour_new)released.collider.GetComponent(typeof(BubbleBehaviour_new))).PopBubble();
			released = null;
		}
	}

	public virtual void UpdatePowerUpSpawn(int x)
	{
		powerUpPotSpawn = x;
	}

	/// <summary>
	/// scoremultiply adds 2 to the multiplier and keeps a single star: an existing one is destroyed
	/// and replaced a frame later, then given the new multiplier. Starting from 1, the first star
	/// gives 3 and a second gives 5. addtime extends the timer and spawns a separate star each
	/// time.
	/// </summary>
	public virtual System.Collections.IEnumerator SpawnPowerUp(string ability)
	{
		Debug.Log("SPAWN POWER UP");
		if (ability == "scoremultiply")
		{
			SetScoreMultiplier(2);
			if (obj_Star1 == null)
			{
				obj_Star1 = (GameObject)Instantiate(obj_powerupStar);
			}
			else if (obj_Star1 != null)
			{
				Destroy(obj_Star1);
				yield return null;
				obj_Star1 = (GameObject)Instantiate(obj_powerupStar);
			}
			((PowerUpBehaviourScriptNEW)obj_Star1.GetComponent(typeof(PowerUpBehaviourScriptNEW))).ability = "scoremultiply";
			((PowerUpBehaviourScriptNEW)obj_Star1.GetComponent(typeof(PowerUpBehaviourScriptNEW))).multiplier = scoreMultiplier;
		}
		else if (ability == "addtime")
		{
			obj_GUIClassic.AddTime();
			obj_Star2 = (GameObject)Instantiate(obj_powerupStar);
			((PowerUpBehaviourScriptNEW)obj_Star2.GetComponent(typeof(PowerUpBehaviourScriptNEW))).ability = "addtime";
		}
	}

	/// <summary>
	/// Adds x, except that 0 resets to 1; from 1, SetScoreMultiplier(2) gives 3.
	/// </summary>
	public virtual void SetScoreMultiplier(int x)
	{
		scoreMultiplier += x;
		if (x == 0)
		{
			scoreMultiplier = 1;
		}
	}

	public virtual void UpdateGameMode(int gMode)
	{
		gameMode = gMode;
		obj_SGCiface.SendGameModeToSimon(gameMode);
	}

	public virtual void UpdateFirstPlay()
	{
		firstTime = 1;
		PlayerPrefs.SetInt("FirstPlay", firstTime);
	}

	/// <summary>
	/// Starts a round in classic mode, or in the tutorial while the FirstPlay flag is 0, then
	/// clears bubbles and resets the score, counters, cards, timer and multiplier.
	/// </summary>
	public virtual void ReStart()
	{
		UpdateGameMode(1);
		if (firstTime == 0)
		{
			UpdateGameMode(6);
			tutCountN = 0;
			tutCountN1 = 0;
			StartCoroutine(obj_TutCtrl.StartTut());
		}
		runTouchTimer = false;
		KillBubblesOnScreen();
		ScreenCover.MoveCover("hide");
		StartCoroutine(obj_GUIClassic.MoveMenu("start"));
		hitValidTarget = false;
		popID = 0;
		FCInitial = true;
		timeSinceTouch = 0;
		Bonus = 0;
		mx = 0;
		Score = 0;
		bestScore = 0;
		totalPopsInRound = 0;
		killExistingMultiplierSprite = false;
		obj_GUIScore.UpdateScore(Score);
		status_endGame = false;
		nBubble = null;
		// Runs with FCInitial true, so the first card becomes current and a second is queued
		// through MoveToCurrent.
		SetReqBubble();
		popID = 0;
		FCInitial = true;
		setCurrentFC = false;
		obj_GUIClassic.StartTimer();


		// Read here so that EndGame compares the final score against the stored best.
		HighScore = PlayerPrefs.GetInt("HighScore2");

		obj_SmokeEmitter.SmokeEmit(true);
		scoreMultiplier = 1;
		existsMultiplierSprite = false;

		bestScore = 0;

		obj_AdMob.HideAd();
	}

	/// <summary>
	/// Clears bubbles by spawning the BubbleKillCollider prefab at a fixed position.
	/// </summary>
	public virtual void KillBubblesOnScreen()
	{
		Instantiate(BubbleKillCollider, new Vector3(0.3f, 3.4f, -0.6f), this.transform.rotation);
	}

	/// <summary>
	/// Opens the game-over panel with this round's totals, moves the classic menu out and returns
	/// the stored reason.
	/// </summary>
	public virtual string GUITrigger()
	{
		StartCoroutine(obj_GUIgameover.ActivateGameOverGUI(EndGameReason, Score, HighScore, totalPopsInRound, Bonus));
		StartCoroutine(obj_GUIClassic.MoveMenu("end"));
		return EndGameReason;
	}

	/// <summary>
	/// Only go_menu is handled: after 0.2 s the title menu returns from classic mode.
	/// </summary>
	public virtual System.Collections.IEnumerator GUIControl(object type)
	{
		if (RuntimeServices.EqualityOperator(type, "go_menu"))
		{
			yield return new WaitForSeconds(0.2f);
			StartCoroutine(obj_GUITitleScreen.MoveMenu("fromclassic"));
		}
	}

	/// <summary>
	/// Acts only in classic mode; the quit path sets mode 0 and the other path mode 5, so a
	/// repeated call in the same round does nothing.
	/// </summary>
	public virtual System.Collections.IEnumerator EndGame(string reason)
	{
		float endGameMultiplier = 1;
		if (gameMode == 1)
		{
			if (reason == "quit")
			{
				ScreenCover.MoveCover("show");
				KillBubblesOnScreen();
				UpdateGameMode(0);
				StartCoroutine(obj_GUIClassic.MoveMenu("resetpos"));
				status_endGame = true;
				EndGameReason = reason;
				obj_SmokeEmitter.SmokeEmit(false);
				StartCoroutine(obj_GUITitleScreen.MoveMenu("fromclassic"));
				StartCoroutine(KillFlashCards());
				yield break;
			}
			obj_GUIClassic.ResetTimer();
			if (obj_Star1 != null)
				Destroy(obj_Star1);
			UpdateGameMode(5);
			StartCoroutine(KillFlashCards());
			status_endGame = true;
			EndGameReason = reason;
			obj_AdMob.RefreshAd();
			if (EndGameReason == "timeup")
			{
				endGameMultiplier = 1.5f;
			}
			else if (EndGameReason == "mismatch")
			{
				endGameMultiplier = 1.2f;
			}
			// Score × (pops/3 + 1) × (bonus/3 + 1) × reason factor, dividing integers before
			// rounding. Example: 40 points, 7 pops, 2 stars, timeup gives 40 × 3 × 1 × 1.5 = 180.
			Score = (int)(Score * (Mathf.Round((float)(totalPopsInRound / 3)) + 1) * (Mathf.Round((float)(Bonus / 3)) + 1) * endGameMultiplier);
			// Ties also save; SendMessage calls UploadScoreClassic on components of this
			// GameObject.
			if (Score >= HighScore)
			{
				PlayerPrefs.SetInt("HighScore2", Score);
				SendMessage("UploadScoreClassic", Score);
			}
			HighScore = PlayerPrefs.GetInt("HighScore2");
			ScreenCover.MoveCover("show");
			GUITrigger();
			obj_SmokeEmitter.SmokeEmit(false);
			obj_AdMob.ShowAd();
			// A mismatch shows the reason at once; a timeout waits 2 seconds before clearing
			// bubbles.
			if (reason == "mismatch")
			{
				obj_GOReason.CallGameOverReason("show");
				KillBubblesOnScreen();
			}
			else if (reason == "timeup")
			{
				yield return new WaitForSeconds(2f);
				KillBubblesOnScreen();
			}
		}
	}

	/// <summary>
	/// Makes two passes over the six card clone names, destroying the first found of each. The
	/// yield after each Destroy lets it take effect, so the second pass finds a second card of the
	/// same colour, as when current and next match.
	/// </summary>
	public virtual System.Collections.IEnumerator KillFlashCards()
	{
		string[] FlashArr = new string[] { "GUICard_blu(Clone)", "GUICard_red(Clone)", "GUICard_gre(Clone)", "GUICard_cya(Clone)", "GUICard_yel(Clone)", "GUICard_pur(Clone)" };
		int i = 0;
		while (i < 2)
		{
			int x = 0;
			while (x < FlashArr.Length)
			{
				GameObject foundObject = GameObject.Find(FlashArr[x]);
				if (foundObject != null)
				{
					Destroy(foundObject);
					yield return null;
				}
				x++;
			}
			i++;
		}
	}

	/// <summary>
	/// Picks a random colour tag: six colours in modes 1 and 2, the first three in the tutorial.
	/// The int Range excludes its upper bound, so the index runs from 0 to length − 1.
	/// </summary>
	public virtual string QueueBubble()
	{
		UnityScript.Lang.Array bubbles = null;
		if (gameMode == 1 || gameMode == 2)
		{
			bubbles = (UnityScript.Lang.Array)new string[] { "RedBubble", "GreenBubble", "BlueBubble", "YellowBubble", "CyanBubble", "PurpleBubble" };
		}
		else if (gameMode == 6)
		{
			bubbles = (UnityScript.Lang.Array)new string[] { "RedBubble", "GreenBubble", "BlueBubble" };
		}
		int index = UnityEngine.Random.Range(0, bubbles.length);
		object bubble = bubbles[index];
		if (!(bubble is string))
		{
			bubble = RuntimeServices.Coerce(bubble, typeof(string));
		}
		return (string)bubble;
	}

	/// <summary>
	/// Instantiates the card for a random colour into FCNext; only while FCInitial is set does that
	/// card move straight to current.
	/// </summary>
	public virtual void SetReqBubble()
	{
		FCNext = null;
		string bubble = QueueBubble();
		if (bubble == "RedBubble")
		{
			FCNext = (GameObject)Instantiate(obj_GUIFlash_red);
		}
		else if (bubble == "GreenBubble")
		{
			FCNext = (GameObject)Instantiate(obj_GUIFlash_gre);
		}
		else if (bubble == "BlueBubble")
		{
			FCNext = (GameObject)Instantiate(obj_GUIFlash_blu);
		}
		else if (bubble == "YellowBubble")
		{
			FCNext = (GameObject)Instantiate(obj_GUIFlash_yel);
		}
		else if (bubble == "CyanBubble")
		{
			FCNext = (GameObject)Instantiate(obj_GUIFlash_cya);
		}
		else if (bubble == "PurpleBubble")
		{
			FCNext = (GameObject)Instantiate(obj_GUIFlash_pur);
		}
		if (FCInitial == true)
		{
			StartCoroutine(MoveToCurrent(FCNext));
		}
	}

	/// <summary>
	/// On a match, removes the current card, promotes the queued one and queues a fresh one.
	/// MoveToCurrent gets FCNext as an argument, so SetReqBubble replacing FCNext afterwards does
	/// not affect it.
	/// </summary>
	public virtual void LoopFlashCard()
	{
		Destroy(FCCurrent);
		if (FCNext != null)
		{
			StartCoroutine(MoveToCurrent(FCNext));
		}
		SetReqBubble();
	}

	/// <summary>
	/// Makes the card current at once but reads its colour a frame later, so REQBUBBLE holds the
	/// previous colour until then. It then shows the colour letter and starts the card's own move.
	/// </summary>
	public virtual System.Collections.IEnumerator MoveToCurrent(GameObject next)
	{
		FCCurrent = next;
		yield return null;
		REQBUBBLE = ((GUIFlashCardScript)FCCurrent.GetComponent(typeof(GUIFlashCardScript))).ID;
		if (REQBUBBLE == "RedBubble")
		{
			obj_GUICurrentText.UpdateTextCurrent("R");
		}
		else if (REQBUBBLE == "GreenBubble")
		{
			obj_GUICurrentText.UpdateTextCurrent("G");
		}
		else if (REQBUBBLE == "BlueBubble")
		{
			obj_GUICurrentText.UpdateTextCurrent("B");
		}
		else if (REQBUBBLE == "CyanBubble")
		{
			obj_GUICurrentText.UpdateTextCurrent("C");
		}
		else if (REQBUBBLE == "YellowBubble")
		{
			obj_GUICurrentText.UpdateTextCurrent("Y");
		}
		else if (REQBUBBLE == "PurpleBubble")
		{
			obj_GUICurrentText.UpdateTextCurrent("P");
		}
		StartCoroutine(((GUIFlashCardScript)FCCurrent.GetComponent(typeof(GUIFlashCardScript))).MoveToCurrent());
		next = null;
		// On a round's first card, queue the next one now so FCNext is filled.
		if (FCInitial == true)
		{
			FCInitial = false;
			SetReqBubble();
		}
	}

	/// <summary>
	/// Scores the pop and, in classic mode, spawns the plus-one popup at the bubble showing the
	/// points awarded.
	/// </summary>
	public virtual void ScorePlusObject(GameObject bubble, string reason)
	{
		Quaternion rotation = Quaternion.Euler(0f, 0f, 0f);
		object points = null;
		if (reason == "popbubble")
		{
			points = ScorePlus("popbubble");
		}
		else if (reason == "LiveTrigger")
		{
			points = ScorePlus("LiveTrigger");
		}
		if (gameMode == 1)
		{
			GameObject popup = (GameObject)Instantiate(plusone, bubble.transform.position, rotation);
			((ScorePlusScript)popup.GetComponent(typeof(ScorePlusScript))).score = RuntimeServices.UnboxInt32(points);
		}
	}

	/// <summary>
	/// Returns true only when the tag matches REQBUBBLE, which also advances the cards and counts
	/// the pop. LiveTrigger scores one point and returns false. Any other tag outside the tutorial
	/// plays the mismatch sound, ends the game and reports required and popped colours.
	/// </summary>
	public virtual bool TagCheck(object rTag)
	{
		bool matched = false;
		if (RuntimeServices.EqualityOperator(rTag, REQBUBBLE))
		{
			LoopFlashCard();
			totalPopsInRound++;
			matched = true;
		}
		else if (RuntimeServices.EqualityOperator(rTag, "LiveTrigger"))
		{
			object reason = rTag;
			if (!(rTag is string))
			{
				reason = RuntimeServices.Coerce(reason, typeof(string));
			}
			ScorePlus((string)reason);
		}
		else if (gameMode != 6)
		{
			matched = false;
			Audio("mismatch", true);
			StartCoroutine(EndGame("mismatch"));
			object popped = rTag;
			if (!(rTag is string))
			{
				popped = RuntimeServices.Coerce(popped, typeof(string));
			}
			obj_GOReason.ReceiveRequired(REQBUBBLE, (string)popped);
		}
		return matched;
	}

	/// <summary>
	/// When pop is true, one of three pop clips plays, picked by Range(1, 4); reason then adds at
	/// most one more clip, merge choosing between two.
	/// </summary>
	public virtual void Audio(object reason, object pop)
	{
		int clip;
		if (RuntimeServices.ToBool(pop))
 		{
			clip = UnityEngine.Random.Range(1, 4);
			if (clip == 1)
			{
				audio.PlayOneShot(Audio_pop1);
			}
			else if (clip == 2)
			{
				audio.PlayOneShot(Audio_pop2);
			}
			else
			{
				audio.PlayOneShot(Audio_pop3);
			}
		}
		if (RuntimeServices.EqualityOperator(reason, "bounce"))
		{
			audio.PlayOneShot(this.Audio_bounce);
		}
		else if (RuntimeServices.EqualityOperator(reason, "merge"))
		{
			clip = UnityEngine.Random.Range(1, 3);
			if (clip == 1)
			{
				audio.PlayOneShot(Audio_merge1);
			}
			else if (clip == 2)
			{
				audio.PlayOneShot(Audio_merge2);
			}
		}
		else if (RuntimeServices.EqualityOperator(reason, "powerup"))
		{
			audio.PlayOneShot(Audio_powerup);
		}
		else if (RuntimeServices.EqualityOperator(reason, "powerupend"))
		{
			audio.PlayOneShot(Audio_powerupEnd);
		}
		else if (RuntimeServices.EqualityOperator(reason, "mismatch"))
		{
			audio.PlayOneShot(Audio_mismatch);
		}
		else if (RuntimeServices.EqualityOperator(reason, "timeup"))
		{
			audio.PlayOneShot(Audio_timeup);
		}
	}

	/// <summary>
	/// LiveTrigger and mixbubble add 1; any other reason adds 2 × scoreMultiplier, such as 4 with
	/// multiplier 2. Updates the score display and returns the points for the popup.
	/// </summary>
	public virtual int ScorePlus(string reason)
	{
		int points = 0;
		if (reason == "LiveTrigger" || reason == "mixbubble")
		{
			Score++;
			points = 1;
		}
		else if (reason != "LiveTrigger")
		{
			points = (int)(2f * scoreMultiplier);
			Score = (int)(Score + 2f * scoreMultiplier);
		}
		else
		{
			Score += 2;
			points = 2;
		}
		obj_GUIScore.UpdateScore(Score);
		return points;
	}
}
