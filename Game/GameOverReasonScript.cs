/*
 * Shows the game-over panel and fills two icons with the colour that was needed and the colour
 * that was popped. The object named GameOverReason moves itself on or off screen. Its
 * ReceiveRequired looks up a texture for each colour name and hands it to obj_needed and
 * obj_popped, which are instances of this same script, through UpdateMaterial.
 */
using UnityEngine;

[System.Serializable]
public class GameOverReasonScript : MonoBehaviour
{

	public Texture2D red;
	public Texture2D gre;
	public Texture2D blu;
	public Texture2D yel;
	public Texture2D cya;
	public Texture2D pur;

	public GameOverReasonScript obj_needed;
	public GameOverReasonScript obj_popped;

	/// <summary>
	/// Has an effect only on the object named GameOverReason, and any reason other than show or
	/// hide leaves it where it is.
	/// </summary>
	public virtual void CallGameOverReason (string reason)
	{
		//if the calling game object is GameOverReason
		if(gameObject.name == "GameOverReason")
		{
			//act depending on the string it receives.
			if(reason == "show")
				transform.position = new Vector3(0.3f,6,-5);
			else if(reason == "hide")
				transform.position = new Vector3(10,6,-5);
		}
	}

	public virtual void ReceiveRequired (string needed, string popped)
	{

		// Names and textures alternate, so each name sits at an even index with its texture at the
		// next index.
		UnityScript.Lang.Array colourTextures = new UnityScript.Lang.Array("RedBubble", red, "GreenBubble", gre, "BlueBubble", blu, "CyanBubble", cya, "YellowBubble", yel, "PurpleBubble", pur);
		// Tracks the entry's index, since foreach gives none; the texture for the name at index is at
		// index+1, for example BlueBubble at 4 maps to blu at 5.
		int index = 0;
		
		///when receiving the required and needed strings from Classic_gameControl,
		///set the texture materials according to which string is received.
		foreach(object entry in colourTextures)
		{
			//if entry is the popped colour
			if(entry != null && object.Equals(popped, entry))
			{
				//get the next bit of the array, which will be a colour sprite.
				Texture2D sprite = (Texture2D)colourTextures[(index+1)];
				//update the material of the game object to the required 2d texture.
				obj_popped.UpdateMaterial(sprite);
			}
			
			//if entry is the needed colour
			if(entry != null && object.Equals(needed, entry))
			{
				//get the next bit of the array, which will be a colour sprite.
				Texture2D sprite = (Texture2D)colourTextures[(index+1)];
				//update the material of the game object to the required 2d texture.
				obj_needed.UpdateMaterial(sprite);
			}
			//add 1 to index, then go through the foreach again.
			index++;
		}
	}
	public virtual void UpdateMaterial (Texture2D tex)
	{
		//Get the Material value of the game object and changing its main texture.
		renderer.material.mainTexture =  tex;
	}
}
