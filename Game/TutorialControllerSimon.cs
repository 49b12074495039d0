/*
 * Runs the tutorial as a chain of sheet prefabs. Each tap on a sheet reaches TutorialSheetAnim
 * with instnext false, which destroys the current sheet's clone by name, plays the select sound
 * and starts a coroutine. Half a second later the coroutine calls back with instnext true to spawn
 * the next prefab. Clones are found by their "(Clone)" names, so prefab names must match the
 * strings used here. Step7, EndTut and SkipTut hand control back to obj_SGC, and the last two also
 * store FirstPlaySimon in PlayerPrefs.
 */
using UnityEngine;
using System.Collections;

public class TutorialControllerSimon : MonoBehaviour {

    public GameObject tut1;
    public GameObject tut2;
    public GameObject tut3;
    public GameObject tut4;
    public GameObject tut5;
    public GameObject tut6;
    public GameObject tut7;
    public GameObject tut701;
    public GameObject tut8;
    public GameObject tut9;
    public GameObject tut10;
    public GameObject tut11;
    public GameObject tut12;
    public GameObject tutend;
    public GameObject tutskip;

    public AudioClip aud_menuSelect;

    public Simon_gameControl obj_SGC;

    /// <summary>
    /// Holds the last step passed to TutorialSheetAnim; nothing in this class reads it back.
    /// </summary>
    public int tutStep;

    /// <summary>
    /// Spawns sheet 1 together with the skip sheet and shows the cover, so obj_SGC and its cover
    /// must already be assigned.
    /// </summary>
    public void StartTut() {
        Instantiate(tut1);
        Instantiate(tutskip);

        obj_SGC.obj_coverScreen.MoveCover("show");
    }

    /// <summary>
    /// Each step runs in two phases: a false call tears down the previous sheet and schedules a
    /// true call, which spawns the new one. For example, tapping S_Tut_3 sends step 4 with false,
    /// which destroys S_Tut_3 and the skip sheet; 0.5 s later step 4 with true instantiates tut4.
    /// Any other step number, such as 12, only sets tutStep.
    /// </summary>
    public void TutorialSheetAnim(int step, bool instnext) {
        tutStep = step;

        if (step == 2) {
            if (!instnext) {
                Destroy(GameObject.Find("S_Tut_1(Clone)"));
                audio.PlayOneShot(aud_menuSelect);
                StartCoroutine(TutSheetInstDelay(step));
            } else if (instnext) {
                Instantiate(tut2);
            }
        } else if (step == 3) {
            if (!instnext) {
                Destroy(GameObject.Find("S_Tut_2(Clone)"));
                audio.PlayOneShot(aud_menuSelect);
                StartCoroutine(TutSheetInstDelay(step));
            } else if (instnext) {
                Instantiate(tut3);
            }
        } else if (step == 4) {
            if (!instnext) {
                Destroy(GameObject.Find("S_Tut_3(Clone)"));
                // Removing the skip sheet here means skipping is only offered while sheets 1 to 3
                // are up.
                Destroy(GameObject.Find("S_Tut_skip(Clone)"));
                audio.PlayOneShot(aud_menuSelect);
                StartCoroutine(TutSheetInstDelay(step));
            } else if (instnext) {
                Instantiate(tut4);
            }
        } else if (step == 5) {
            if (!instnext) {
                Destroy(GameObject.Find("S_Tut_4(Clone)"));
                audio.PlayOneShot(aud_menuSelect);
                StartCoroutine(TutSheetInstDelay(step));
            } else if (instnext) {
                Instantiate(tut5);
            }
        } else if (step == 6) {
            if (!instnext) {
                Destroy(GameObject.Find("S_Tut_5(Clone)"));
                audio.PlayOneShot(aud_menuSelect);
                StartCoroutine(TutSheetInstDelay(step));
            } else if (instnext) {
                Instantiate(tut6);
            }
        } else if (step == 7) {
            if (!instnext) {
                Destroy(GameObject.Find("S_Tut_6(Clone)"));
                audio.PlayOneShot(aud_menuSelect);
                StartCoroutine(TutSheetInstDelay(step));
            } else if (instnext) {
                Instantiate(tut7);
            }
        } else if (step == 701) {
            // Nothing is destroyed for 701, so tut701 is added while sheet 7 stays on screen.
            if (!instnext) {
                audio.PlayOneShot(aud_menuSelect);
                StartCoroutine(TutSheetInstDelay(step));
            } else if (instnext) {
                Instantiate(tut701);
            }
        } else if (step == 8) {
            if (!instnext) {
                Destroy(GameObject.Find("S_Tut_7(Clone)"));
                Destroy(GameObject.Find("S_Tut_701(Clone)"));
                audio.PlayOneShot(aud_menuSelect);
                StartCoroutine(TutSheetInstDelay(step));
            } else if (instnext) {
                Instantiate(tut8);
            }
        } else if (step == 9) {
            if (!instnext) {
                Destroy(GameObject.Find("S_Tut_8(Clone)"));
                audio.PlayOneShot(aud_menuSelect);
                StartCoroutine(TutSheetInstDelay(step));
            } else if (instnext) {
                Instantiate(tut9);
            }
        } else if (step == 10) {
            if (!instnext) {
                Destroy(GameObject.Find("S_Tut_9(Clone)"));
                audio.PlayOneShot(aud_menuSelect);
                StartCoroutine(TutSheetInstDelay(step));
            } else if (instnext) {
                Instantiate(tut10);
            }
        } else if (step == 11) {
            if (!instnext) {
                Destroy(GameObject.Find("S_Tut_10(Clone)"));
                audio.PlayOneShot(aud_menuSelect);
                StartCoroutine(TutSheetInstDelay(step));
            } else if (instnext) {
                // The final step spawns sheet 11 and the end sheet together; tapping the end sheet
                // calls EndTut.
                Instantiate(tut11);
                Instantiate(tutend);
            }
        }
    }

    /// <summary>
    /// Calls back with the same step after the delay; SkipTut stops the coroutine, and Unity does
    /// if this object is destroyed or deactivated first.
    /// </summary>
    private IEnumerator TutSheetInstDelay(int step) {
        yield return new WaitForSeconds(0.5f);

        TutorialSheetAnim(step, true);
    }
    
    /// <summary>
    /// Taps on sheet 7 or 701 do not advance to sheet 8; both are cleared and the ready button
    /// hands play to the game.
    /// </summary>
    public void Step7() {
        Destroy(GameObject.Find("S_Tut_7(Clone)"));
        Destroy(GameObject.Find("S_Tut_701(Clone)"));
        
        obj_SGC.CallReadyButton("show");
    }

    /// <summary>
    /// Writes the first-play flag before UpdateFirstPlay runs, then switches to mode 2, resets the
    /// GUI, restarts and shows the ready button.
    /// </summary>
    public void EndTut() {
        PlayerPrefs.SetInt("FirstPlaySimon", 1);

        obj_SGC.UpdateFirstPlay();

        obj_SGC.UpdateGameMode(2);
        obj_SGC.obj_SimonGUIController.ShowSimonGUI("resetpos");
        obj_SGC.Restart();

        obj_SGC.CallReadyButton("show");

        Destroy(GameObject.Find("S_Tut_11(Clone)"));
        Destroy(GameObject.Find("S_Tut_end(Clone)"));
    }

    public void SkipTut() {
        StopAllCoroutines();
        PlayerPrefs.SetInt("FirstPlaySimon", 1);

        obj_SGC.UpdateFirstPlay();

        obj_SGC.UpdateGameMode(2);
        obj_SGC.obj_SimonGUIController.ShowSimonGUI("resetpos");
        obj_SGC.Restart();
        
        obj_SGC.CallReadyButton("show");

        // Names that do not follow the S_Tut_N pattern are collected here and cleared after the
        // numbered sheets.
        var killList = new System.Collections.Generic.List<string>();
        killList.Add("hand(Clone)");
        killList.Add("S_Tut_skip(Clone)");

        // Covers S_Tut_1 to S_Tut_13; S_Tut_701 and S_Tut_end cannot exist yet, because the skip
        // sheet is gone from step 4 on.
        for (int i = 1; i < 14; i++) {
            var targetString = "S_Tut_" + i.ToString() + "(Clone)";
            GameObject targetObj = GameObject.Find(targetString);

            if (targetObj != null) {
                TutKillObj(targetObj);
            }

            // On the last pass the extra names are cleared once; some may be absent, which
            // TutKillObj tolerates.
            if (i == 13) {
                foreach (string killObjString in killList) {
                    targetObj = GameObject.Find(killObjString);
                    TutKillObj(targetObj);
                }
            }
        }
    }
    
    /// <summary>
    /// GameObject.Find returns null when no active object has the name, so the null check lets
    /// callers pass lookups straight in.
    /// </summary>
    private void TutKillObj(GameObject tutObj) {
        if (tutObj != null) {
            Destroy(tutObj);
        }
    }
}
