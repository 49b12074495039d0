/*
 * Runs the on-screen countdown and score text, and handles a few keyboard keys. The same script
 * sits on several text objects, and name checks pick each object's role. Start leaves the timer
 * paused. PauseTimer("unpause") resets the deadline, after which Update calls DoCountDown every
 * frame while the controller's gameMode is 1. DoCountDown turns the remaining time into whole
 * seconds, recolours and resizes the text near zero and plays alerts. Below one second it pauses
 * itself and starts the controller's EndGame with "timeup".
 */
using UnityEngine;
using System.Collections;
using Boo.Lang.Runtime;

[System.Serializable]
public class GUIScript : MonoBehaviour {

	public GameObject obj_GUIFlash_red;
	
	public GameObject obj_GUIFlash_gre;
	
	public GameObject obj_GUIFlash_blu;
	
	public GameObject obj_GUIFlash_cya;
	
	public GameObject obj_GUIFlash_yel;
	
	public GameObject obj_GUIFlash_pur;

	// Variables to store the currentBubble and nextBubble (this one isn't being displayed - just for the logic)

	public object GUIcurrentBubble;
	
	public object GUInextBubble;
	
	// Variable to store the score
	public int GUIScore;
	
	// Variable to store the startTime
	public float startTime;
	
	public int restSeconds;
	
	public int roundedRestSeconds;
	
	public int displaySeconds;
	
	public object displayMinutes;
	
	/// <summary>
	/// Added to the remaining time in DoCountDown, so it shifts every displayed value by its
	/// amount.
	/// </summary>
	public int countDownSeconds;
	
	
	public float guiTime;
	
	public bool timerIsPaused;
	
	
	public Classic_gameControl obj_GameController;
	
	
	// Variables to store the audio clips we're going to use
	public AudioClip aud_5secTimer;
	public AudioClip aud_10secTimer;
	
	public bool playSound;
	
	public Color orangeText;
	
	public float TextSizeLerpRate;
	
	public GUIScript ()
	{
		orangeText = new Color (0.9f, 0.5f, 0.23f, 1);
	}
	
	public virtual void  Start ()
	{
		// Starts the startTime
		startTime = Time.time + 60;
		
		timerIsPaused = true;
		// Set the timer display
		if (gameObject.name == "text_timer") {
			GetComponent <TextMesh> ().text = string.Empty + (60);
		}
		playSound = true;
	}
	
	public virtual void  Update ()
	{
		if (timerIsPaused == false&&obj_GameController.gameMode==1) {
			DoCountDown ();
		}
		
		// The "t" key adds five seconds whether or not the timer is running.
		if (Input.GetKeyDown ("t")) {
			AddTime ();
		}
		
		if (Input.GetKeyDown ("w")&&gameObject.name == "text_timer") {
			// Mathf.Lerp clamps the rate at 1, so the font never shrinks below 90. The "s" key
			// resets the rate.
			TextSizeLerpRate += Time.deltaTime * 20;
			GetComponent <TextMesh> ().fontSize = (int)Mathf.Lerp (220, 90, TextSizeLerpRate);			
		}
		
		if (Input.GetKeyDown ("s"))
			TextSizeLerpRate = 0;
	}
	
	public virtual void  DoCountDown ()
	{
		if (gameObject.name == "text_timer") {
			guiTime = startTime - Time.time;
			// The int cast truncates, so a guiTime of 7.8 gives 7. The later CeilToInt therefore
			// receives a whole number and changes nothing.
			restSeconds = (int)(countDownSeconds + guiTime);
			// Pausing stops Update from calling this method again, so EndGame is started only
			// once.
			if (guiTime < 1 && obj_GameController.gameMode==1) {
				PauseTimer ("pause");
				guiTime = 0;
				obj_GameController.Audio ("timeup", false);

				StartCoroutine_Auto (obj_GameController.EndGame ("timeup"));
			}
			
			roundedRestSeconds = Mathf.CeilToInt (restSeconds);
		
			displaySeconds = roundedRestSeconds;
		
			displayMinutes = (roundedRestSeconds / 60);
		
			if (roundedRestSeconds > 10) {
				GetComponent <TextMesh> ().fontSize = 60;
				GetComponent <TextMesh> ().color = new Color (1, 1, 1, 1);
			} else if (roundedRestSeconds <= 5 && roundedRestSeconds > 0) {
				StartCoroutine_Auto (TimerAlert (5));
				GetComponent <TextMesh> ().color = Color.red;
				TextLerp3d ();
			} else if (roundedRestSeconds <= 10 && roundedRestSeconds >= 6) {
				if (roundedRestSeconds == 10) {
					StartCoroutine_Auto (TimerAlert (10));
				}
				GetComponent <TextMesh> ().fontSize = 80;
				GetComponent <TextMesh> ().color = orangeText;
			}
		
			// "{00}" is just placeholder index 0, so 7 displays as "7" with no zero padding.
			string strDisplayTime = string.Format ("{00}", displaySeconds);
			GetComponent <TextMesh> ().text = string.Empty + (strDisplayTime);
		}
	}
	
	public virtual void  TextLerp3d ()
	{
		TextSizeLerpRate += Time.deltaTime * 15;
		GetComponent <TextMesh> ().fontSize = (int)Mathf.Lerp (190, 90, TextSizeLerpRate);
	}
	
	public virtual IEnumerator  TimerAlert (object reason)
	{
		if (playSound == true) {
			// playSound works as a one-second lock against repeated alerts.
			playSound = false;
			if ((RuntimeServices.EqualityOperator (reason, (5)))) {
				audio.PlayOneShot (aud_5secTimer);
			} else if ((RuntimeServices.EqualityOperator (reason, (10)))) {
				audio.PlayOneShot (aud_10secTimer);
			}
			yield return new WaitForSeconds (1);
			playSound = true;
			TextSizeLerpRate = 0;
		}
	}
	
	public virtual void  AddTime ()
	{
		startTime += 5;
	}
	
	public virtual void  UpdateScore (object Score)
	{
		if (gameObject.name == "text_score") {
			GUIScore = RuntimeServices.UnboxInt32 (Score);
			GetComponent <TextMesh> ().text = string.Empty + (GUIScore);
		}
	}
	
	public virtual void  ResetTimer ()
	{
		// Discern if classic or simon mode.
		if(obj_GameController.gameMode==6)
			startTime = Time.time + 60;
		else
			startTime = Time.time + 61;
		GetComponent <TextMesh> ().fontSize = 80;
		DoCountDown ();
	}
	
	public virtual void  PauseTimer (object action)
	{
		// "unpause" restarts the countdown from full rather than resuming it.
		if ((RuntimeServices.EqualityOperator (action, "unpause"))) {
			ResetTimer ();
			timerIsPaused = false;
		}
		if ((RuntimeServices.EqualityOperator (action, "pause")))
			timerIsPaused = true;
		
	}
	
	public virtual void  UpdateTextCurrent (string text)
	{
		GetComponent <TextMesh> ().text = text;
	}
}
