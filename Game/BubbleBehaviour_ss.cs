/*
 * On start, looks up the object tagged SimonController and stores its Simon_gameControl component.
 */
using UnityEngine;

public class BubbleBehaviour_ss : MonoBehaviour
{
	public Simon_gameControl obj_GameController;

    // Use this for initialization
    void Start()
    {
		obj_GameController = GameObject.FindWithTag("SimonController").GetComponent<Simon_gameControl>();
    }
}
