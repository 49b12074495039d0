/*
 * Drives a title-screen bubble. Start repeats a wobble animation at a random interval and picks a
 * random torque, FixedUpdate spins the rigidbody with that torque each physics step, and
 * LateUpdate pins z at -0.5. When the pointer is over it, the bubble sets the static StartGame
 * mode, spawns the trigger prefab, a pop sound and a splash, then destroys itself.
 */
using UnityEngine;

[System.Serializable]
public class Menu_Bubble : MonoBehaviour
{
	// Dependancies: animations ["ArmatureAction_001"]
	
	public float torque1;
	public float torque2;
	public float torque3;

	public GameObject StartGameTrigger;
	public GameObject audioPop;
	public GameObject splashAnim;


	public virtual void  BubbleAnim (){
		animation.Play("ArmatureAction_001");
	}
	public virtual void  Start (){
		
		//Invokes an animation for the bubble, to play between 2-4.5 seconds each loop.
		float interval = Random.Range(2,4.5f);
		// The interval is picked once, so each bubble repeats at its own fixed rate between 2 and
		// 4.5 seconds, starting at once.
		InvokeRepeating("BubbleAnim",0f,interval);
		
		//Define Random Torque variables.
		torque1 = Random.Range(-0.3f,0.3f);
		torque2 = Random.Range(-0.3f,0.3f);
		torque3 = Random.Range(-0.3f,0.3f);
	}

	public virtual void FixedUpdate ()
	{
		//Every update, push the bubble with the torque variables set in start.
		rigidbody.AddRelativeTorque(new Vector3(torque1,torque2,torque3));
	}

	public virtual void LateUpdate ()
	{
		//Keep the bubbles positioned so they appear on all cameras.
		Vector3 pos = transform.position;
		// Only z is overwritten, and after Update each frame, so torque or collisions cannot move
		// the bubble off the -0.5 plane.
		pos.z = -0.5f; transform.position = pos;
	}

	/// <summary>
	/// OnMouseOver fires every frame the pointer is over the collider, but the Destroy below
	/// removes the bubble at the end of the frame, so it acts once.
	/// </summary>
	public virtual void OnMouseOver ()
	{
		//This sets the StartGame variable so LoadLevel() produces a different game mode when clicked.
		TitleScreenControl.StartGame = 1;

		//Instantiate the StartGame prefab and set it's variables.
		Instantiate(StartGameTrigger);

		//Instantiate a popping sound effect.
		Instantiate(audioPop,new Vector3(0,0,0),Quaternion.identity);
		
		//Instantiate a splash animation at the same position as the bubble.
		Instantiate(splashAnim, transform.position, transform.rotation);
		
		//Destory the bubble at the same time.
		Destroy(gameObject);
	}
}
