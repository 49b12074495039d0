/*
 * Holds the static StartGame mode, resets it to 0 when this scene starts, and loads TitleScreen
 * while Escape, the Android back button, is held.
 */
using UnityEngine;

[System.Serializable]
public class TitleScreenControl : MonoBehaviour
{
	
	/// <summary>
	/// Static, so the value outlives scene loads and StartGameTrigger can read it.
	/// </summary>
	[System.NonSerialized]
	public static int StartGame;

	public virtual void Start ()
	{
		StartGame = 0;
	}
	public virtual void Update ()
	{
		//If the user presses the back button on android, go back to the main title screen.
		if(Input.GetKey(KeyCode.Escape))
			Application.LoadLevel("TitleScreen");
	}
}
