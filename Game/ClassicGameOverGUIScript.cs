/*
 * Drives the classic-mode game-over panel. The same script type sits on the panel, its text fields
 * and its buttons, and each instance checks its own GameObject name to decide which role it plays.
 * ActivateGameOverGUI waits four seconds, hides the game-over reason, fills the text fields
 * through DisplayText and slides the panel up with MoveGUI. The menu and retry buttons slide it
 * back down and hand control to the game controller. The slide distance depends on the
 * aspect-ratio string copied from the controller in Start.
 */
using UnityEngine;
using System.Collections;
using Boo.Lang.Runtime;

[System.Serializable]
public class ClassicGameOverGUIScript : MonoBehaviour {

	// Reference to Gamecontrol
	public Classic_gameControl obj_GameController; 
	
	public ClassicGameOverGUIScript obj_GameOverHeader;
	
	public ClassicGameOverGUIScript obj_Score;

	public ClassicGameOverGUIScript obj_BestScore;
	
	public ClassicGameOverGUIScript obj_Bonus;
	
	public ClassicGameOverGUIScript obj_totalPopped;
	
	public TitleScreenScript obj_TitleMenu;
	
	public ClassicGameOverGUIScript obj_GameOverGUI;
	
	//resolution
	public string aRatio;

	// Variables to store the audio clips we're going to use
	public AudioClip audio_menuWoosh;
	
	// Flag
	public bool mActive;
	
	public virtual void Start ()
	{
		 // The string is read once here, so MoveGUI uses the controller's value as it stood at
		 // Start.
		 aRatio = obj_GameController.aRatio;
	}
	
	
	public virtual void  StartTimer ()
	{
	}
	
	
	/// <summary>
	/// Only the panel object reacts. DisplayText takes bonus before totalPopped, so the call below
	/// passes its arguments in that order.
	/// </summary>
	public virtual IEnumerator  ActivateGameOverGUI (string EndGameReason, int Score, int HighScore, int tPopped, int bonus)
	{
		if (this.gameObject.name == "GUI_GameOver_Classic") {
			yield return new WaitForSeconds (4);
			obj_GameController.obj_GOReason.CallGameOverReason ("hide");
			DisplayText (EndGameReason, Score, HighScore, bonus, tPopped);
			// mActive turns true as soon as the slide starts, not when it ends.
			StartCoroutine_Auto (MoveGUI ("gameover"));
			mActive = true;
		}
	}
	
	public virtual void  ResetPosition ()
	{
		if (this.gameObject.name == "GUI_GameOver_Classic") {
			// From this position a "gameover" slide of 11.6 raises the panel to y 6.0, and a slide
			// of 12.6 raises it to y 7.0.
			this.gameObject.transform.position = new Vector3 (0.23f, -5.6f, -5);
		}
	}
	
	public virtual IEnumerator MoveGUI (object mode)
	{
		if (this.gameObject.name == "GUI_GameOver_Classic") {
			Vector3 start = this.gameObject.transform.position;
			int speed = 9;
			// If the mode or aRatio matches none of the listed strings, end stays at the origin
			// and the panel slides there.
			Vector3 end = new Vector3 (0, 0, 0);

			if ((RuntimeServices.EqualityOperator (mode, "gameover"))) {
				if (aRatio == "0.67")
					end = start + new Vector3 (0, 11.6f, 0);
				else if (aRatio == "0.75")
					end = start + new Vector3 (0, 11.6f, 0);
				else if (aRatio == "0.60")
					end = start + new Vector3 (0, 12.6f, 0);
				else if (aRatio == "0.62" || aRatio == "0.63")
					end = start + new Vector3 (0, 12.6f, 0);
				else if (aRatio == "0.56")
					end = start + new Vector3 (0, 12.6f, 0);
			}
			if ((RuntimeServices.EqualityOperator (mode, "togame"))) {
				if (aRatio == "0.67")
					end = start + new Vector3 (0, -11.6f, 0);
				else if (aRatio == "0.75")
					end = start + new Vector3 (0, -11.6f, 0);
				else if (aRatio == "0.60")
					end = start + new Vector3 (0, -12.6f, 0);
				else if (aRatio == "0.62" || aRatio == "0.63")
					end = start + new Vector3 (0, -12.6f, 0);
				else if (aRatio == "0.56")
					end = start + new Vector3 (0, -12.6f, 0);
			}

			audio.PlayOneShot (audio_menuWoosh);
			float t = 0;
			// With speed 9, t reaches 1 after about 1/9 second, roughly seven frames at 60 fps. An
			// overshoot past 1 is clamped by Lerp, so the panel always lands exactly on end.
			while (t < 1) {
				t += Time.deltaTime * (speed);
				this.gameObject.transform.position = Vector3.Lerp (start, end, t);
				yield return null;
			}
		}
	}

	/// <summary>
	/// Button objects call MoveGUI on obj_GameOverGUI, because their own MoveGUI does nothing under
	/// its name check.
	/// </summary>
	public virtual IEnumerator  OnMouseOver ()
	{
		if (Input.GetMouseButtonDown (0)) {
			if (this.gameObject.name == "Classic_GameOver_Menu") {
				StartCoroutine_Auto (obj_GameOverGUI.MoveGUI ("togame"));
				obj_GameController.UpdateGameMode (0);
				StartCoroutine_Auto (obj_GameController.GUIControl ("go_menu"));
				obj_GameController.KillBubblesOnScreen ();
			} else if (this.gameObject.name == "Classic_GameOver_Retry") {
				StartCoroutine_Auto (obj_GameOverGUI.MoveGUI ("togame"));
				obj_GameController.UpdateGameMode (1);
				// Retry waits 0.2 seconds before restarting, while the slide down is already
				// running.
				yield return new WaitForSeconds (0.2f);
				obj_GameController.ReStart ();
			}
		}
	}
	
	/// <summary>
	/// The reason codes "timeup" and "mismatch" become headings, and any other string is shown as
	/// given.
	/// </summary>
	public virtual void  DisplayText (string header, int score, int best, int bonus, int totalPopped)
	{
		if (header == "timeup")
			header = "Time Is Up!";
		else if (header == "mismatch")
			header = "Game Over!";
		((TextMesh)((Component)obj_GameOverHeader).GetComponent <TextMesh> ()).text = header;
		((TextMesh)((Component)obj_Score).GetComponent <TextMesh> ()).text = string.Empty + (score);
		((TextMesh)((Component)obj_BestScore).GetComponent <TextMesh> ()).text = string.Empty + (best);
		((TextMesh)((Component)obj_Bonus).GetComponent <TextMesh> ()).text = string.Empty + (bonus);
		((TextMesh)((Component)obj_totalPopped).GetComponent <TextMesh> ()).text = string.Empty + (totalPopped);
	}
}
