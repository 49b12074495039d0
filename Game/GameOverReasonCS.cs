/*
 * Shows why a Simon run ended. CallGameOverReason moves only the object named GameOverReason on or
 * off screen, and ReceiveRequired paints two linked instances with the textures of the needed and
 * the popped bubble colour.
 */
using UnityEngine;
using System.Collections.Generic;

public class GameOverReasonCS : MonoBehaviour {
	
	public Texture2D red, gre, blu, cya, yel, pur;
	public GameOverReasonCS obj_popped, obj_needed;
	
	public void CallGameOverReason(string reason){
		if(gameObject.name == "GameOverReason"){
			if(reason == "show"){
				transform.position = new Vector3(.3f,6f,-5f);
			}else if (reason == "hide"){
				transform.position = new Vector3(10f,6f,-5f);
			}else{
				return;	
			}
		}
	}
	
	public void ReceiveRequired(string needed, string popped){
		Dictionary<string, Texture2D> texdict = new Dictionary<string, Texture2D>();
		texdict.Add("RedBubble",red);
		texdict.Add("GreenBubble",gre);
		texdict.Add("BlueBubble",blu);
		texdict.Add("CyanBubble",cya);
		texdict.Add("YellowBubble",yel);
		texdict.Add("PurpleBubble",pur);
		
		// A name that is not one of the six keys leaves that instance's texture unchanged; when
		// both names are the same, both instances get the same texture in one pass.
		foreach(KeyValuePair<string,Texture2D> pair in texdict){		
			if(pair.Key == popped){
				obj_popped.UpdateMaterial(pair.Value);	
			}	
			if(pair.Key == needed){
				obj_needed.UpdateMaterial(pair.Value);	
			}		
		}
	}
	
	private void UpdateMaterial(Texture2D tex){
		renderer.material.mainTexture = tex;
	}
}
