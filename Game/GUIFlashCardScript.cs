/*
 * Controls a flash card that shows the next colour. Start finds the game controller, copies its
 * aspect-ratio string, shrinks the card, maps its clone name to a colour ID and places it by
 * aspect ratio. MoveToCurrent then slides and grows it into the current-card spot over a few
 * frames, and KillCurrent removes it.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class GUIFlashCardScript : MonoBehaviour
{

	public string ID; //Identification for the flash card
	public GameObject obj_GameController;
	public GameObject obj_cur;
	public GameObject obj_newNext;
	public int popID;
	public bool HoldCurrentFlashCard;
	public string aRatio; //Temporary Aspect Ratio string for IOS

	public virtual void  Start (){
		//Find the game controller in the scene
		obj_GameController = GameObject.FindWithTag("GameController");
		// Needs an object tagged GameController that carries Classic_gameControl, or reading
		// aRatio throws.
		aRatio = ((Classic_gameControl)(obj_GameController.GetComponent(typeof(Classic_gameControl)))).aRatio; //Temporary Aspect Ratio string for IOS

		//Set the scale for the prefab, due to its size in the prefab drawer
		transform.localScale = new Vector3(0.12f,0.12f,0.12f);

		//Sets the ID for the clone prefab, to determine which object was clicked on
		if(gameObject.name == "GUICard_red(Clone)")
			ID = "RedBubble";
		else if(gameObject.name == "GUICard_gre(Clone)")
			ID = "GreenBubble";
		else if(gameObject.name == "GUICard_blu(Clone)")
			ID = "BlueBubble";
		else if(gameObject.name == "GUICard_cya(Clone)")
			ID = "CyanBubble";
		else if(gameObject.name == "GUICard_yel(Clone)")
			ID = "YellowBubble";
		else if(gameObject.name == "GUICard_pur(Clone)")
			ID = "PurpleBubble";	
		// Called here to place the card at its start spot; the returned end position is discarded.
		AspectRatioFunc();
	}

	/// <summary>
	/// Compares aRatio as exact text, so 0.6 would not match 0.60. An unmatched ratio leaves the
	/// position unchanged and returns the origin.
	/// </summary>
	public virtual Vector3  AspectRatioFunc (){
		//Spawn the cards to the correct position on different aspect ratios
		Vector3 end;
		
		if(aRatio == "0.67")
		{
			transform.position = new Vector3(-1.75f,7.65f,-2.1f);
			end = new Vector3(-0.75f,7.55f,-2.2f);
		}
		else if(aRatio == "0.75")
		{
			transform.position = new Vector3(-1.75f,7.65f,-2.1f);
			end = new Vector3(-0.75f,7.55f,-2.2f);
		}
		else if(aRatio == "0.60")
		{
			transform.position = new Vector3(-1.75f,8.36f,-2.1f);
			end = new Vector3(-0.75f,8.26f,-2.2f);
		}
		else if(aRatio == "0.62" || aRatio == "0.63")
		{
			transform.position = new Vector3(-1.75f,8.36f,-2.1f);
			end = new Vector3(-0.75f,8.26f,-2.2f);
		}
		else if(aRatio == "0.56")
		{
			transform.position = new Vector3(-1.75f,8.35f,-2.1f);
			end = new Vector3(-0.75f,8.25f,-2.2f);
		}
		else
		{
			//default
			end = new Vector3(0,0,0);
		}
		return end;
	}

	public virtual IEnumerator MoveToCurrent ()
	{
		//Define the start and destination positions.
		var start = gameObject.transform.position;
		var startScale = gameObject.transform.localScale;
		// This call also moves the card back to its start spot, but start was captured above, so
		// the lerp still begins where the card was.
		Vector3 end =AspectRatioFunc();
		Vector3 endScale = new Vector3(0.17f,0.17f,0.17f);
		var speed = 12;
		float t = 0;

		// With speed 12, t passes 1 after about 1/12 second, roughly 5 frames at 60 fps; Lerp
		// clamps t, so the last step lands exactly on end and endScale.
		while(t < 1)
		{
			t += Time.deltaTime * speed;
			gameObject.transform.position = Vector3.Lerp(start, end, t);
			gameObject.transform.localScale = Vector3.Lerp(startScale, endScale, t);
			yield return null;
		}
	}
	//Destroys the object.
	public virtual void KillCurrent (){
		Destroy(gameObject);
	}
}
