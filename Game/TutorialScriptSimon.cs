/*
 * Sits on every tutorial sheet prefab and turns a left click on the sheet into a call on the
 * controller, which is found by the "SimonTutControl" tag. The call is chosen by the clone's name.
 * For a numbered sheet it is the step one higher than the sheet's own number, and that step
 * destroys this sheet and spawns the next.
 */
using UnityEngine;

public class TutorialScriptSimon : MonoBehaviour {

    private GameObject obj_TContSimon;

	// Use this for initialization
	void Start () {
        // Looked up once at Start, so an object with this tag and a TutorialControllerSimon must
        // exist before any sheet spawns.
        obj_TContSimon = GameObject.FindWithTag("SimonTutControl");
    }
	
	// Update is called once per frame
	void Update () {
	}

    /// <summary>
    /// OnMouseOver fires every frame the pointer is over the collider; GetMouseButtonDown is true
    /// only on the press frame, so one click sends one call.
    /// </summary>
    void OnMouseOver() {
        if (Input.GetMouseButtonDown(0)) {
            if (this.gameObject.name == "S_Tut_skip(Clone)") {
                obj_TContSimon.GetComponent<TutorialControllerSimon>().SkipTut();
            } else if (this.gameObject.name == "S_Tut_1(Clone)") {
                obj_TContSimon.GetComponent<TutorialControllerSimon>().TutorialSheetAnim(2, false);
            } else if (this.gameObject.name == "S_Tut_2(Clone)") {
                obj_TContSimon.GetComponent<TutorialControllerSimon>().TutorialSheetAnim(3, false);
            } else if (this.gameObject.name == "S_Tut_3(Clone)") {
                obj_TContSimon.GetComponent<TutorialControllerSimon>().TutorialSheetAnim(4, false);
            } else if (this.gameObject.name == "S_Tut_4(Clone)") {
                obj_TContSimon.GetComponent<TutorialControllerSimon>().TutorialSheetAnim(5, false);
            } else if (this.gameObject.name == "S_Tut_5(Clone)") {
                obj_TContSimon.GetComponent<TutorialControllerSimon>().TutorialSheetAnim(6, false);
            } else if (this.gameObject.name == "S_Tut_6(Clone)") {
                obj_TContSimon.GetComponent<TutorialControllerSimon>().TutorialSheetAnim(7, false);
            } else if (this.gameObject.name == "S_Tut_7(Clone)" || this.gameObject.name == "S_Tut_701(Clone)") {
                obj_TContSimon.GetComponent<TutorialControllerSimon>().Step7();
            } else if (this.gameObject.name == "S_Tut_8(Clone)") {
                obj_TContSimon.GetComponent<TutorialControllerSimon>().TutorialSheetAnim(9, false);
            } else if (this.gameObject.name == "S_Tut_9(Clone)") {
                obj_TContSimon.GetComponent<TutorialControllerSimon>().TutorialSheetAnim(10, false);
            } else if (this.gameObject.name == "S_Tut_10(Clone)") {
                obj_TContSimon.GetComponent<TutorialControllerSimon>().TutorialSheetAnim(11, false);
            } else if (this.gameObject.name == "S_Tut_11(Clone)") {
                // Step 12 has no branch in the controller, so this only sets tutStep; the end
                // sheet is what finishes the tutorial.
                obj_TContSimon.GetComponent<TutorialControllerSimon>().TutorialSheetAnim(12, false);
            } else if (this.gameObject.name == "S_Tut_end(Clone)") {
                obj_TContSimon.GetComponent<TutorialControllerSimon>().EndTut();
            } 
        }
    }
}
