/*
 * Picks a scene from the screen's width-to-height ratio when the object wakes, keeping the object
 * alive across scene loads. Awake rounds the ratio to two decimals and snaps a few near values
 * onto known ones. Any other ratio goes to CalculateAspectRatio, which finds the nearest of five
 * targets and passes it on through SetCalculatedAR. Both paths end in SetRatio, which loads the
 * matching scene.
 */
using System.Collections.Generic;
using UnityEngine;

public class StartScript : MonoBehaviour {
    public string aRatio;

    void Awake() {
        DontDestroyOnLoad(gameObject);

        // calculate aspect ratio
        float w = Screen.width;
        float h = Screen.height;
        float ASPECT = w / h;
        // The ratio is rounded so it can be matched as a string; for example, 1080 by 1920 gives
        // 0.5625, shown as "0.56".
        aRatio = ASPECT.ToString("F2");
        guiText.text = "w: " + w + "\n" +
                       "h: " + h + "\n" +
                       "raw: " + ASPECT + "\n" +
                       "a/r: " + aRatio;

        if (aRatio == "0.65") {
            aRatio = "0.67";
        } else if (aRatio == "0.55" || aRatio == "0.57") {
            aRatio = "0.56";
        } else if (aRatio == "0.59") {
            aRatio = "0.60";
        } else {
            // Any other string, including ones SetRatio already knows such as "0.67", goes to the
            // nearest-target search instead.
            CalculateAspectRatio(ASPECT);
            return;
        }
        SetRatio(aRatio);
    }

    void CalculateAspectRatio(double ratio) {
        List<double> target = new List<double>();
        List<double> totals = new List<double>();
        int[] votes = new int[5];
        target.Add(0.56);
        target.Add(0.60);
        target.Add(0.63);
        target.Add(0.67);
        target.Add(0.75);
        foreach (double val in target) {
            double total = 0;
            total = ratio - val;
            if (total < 0) {
                total *= -1;
            }
            totals.Add(total);
        }
        double a = totals[0];
        double b = totals[1];
        double c = totals[2];
        double d = totals[3];
        double e = totals[4];
        int i = 0;
        // Each vote counts how many distances are strictly larger than this one, so only a unique
        // nearest target reaches 4; on a tie none does and no scene is loaded.
        foreach (double total in totals) {     // compare totals (up to 5 times, 1 for each target aratio)
            int vote = 0;
            if (total < a) { vote++; }
            if (total < b) { vote++; }
            if (total < c) { vote++; }
            if (total < d) { vote++; }
            if (total < e) { vote++; }
            votes[i] = vote;
            i++;
        }

        // add up votes
        int choice = 0;
        foreach (int vote in votes) {
            // Example: a ratio of 0.70 gives distances 0.14, 0.10, 0.07, 0.03 and 0.05, so index 3
            // wins and maps to "0.67".
            if (vote == 4) {
                SetCalculatedAR(choice);
            }
            choice++;
        }
    }

    void SetCalculatedAR(int choice) {
        if (choice == 0) {
            aRatio = "0.56";
        } else if (choice == 1) {
            aRatio = "0.60";
        } else if (choice == 2) {
            // Index 2 was measured against 0.63 but is stored as "0.62", which SetRatio also
            // accepts.
            aRatio = "0.62";
        } else if (choice == 3) {
            aRatio = "0.67";
        } else if (choice == 4) {
            aRatio = "0.75";
        }
        SetRatio(aRatio);
    }

    void Update() {
        // Pressing C only refreshes the field and the display; it does not load a scene.
        if (Input.GetKeyDown(KeyCode.C)) {
            // calculate aspect ratio
            float w = Screen.width;
            float h = Screen.height;
            float ASPECT = w / h;
            aRatio = ASPECT.ToString("F2");
            guiText.text = "w: " + w + "\n" +
                           "h: " + h + "\n" +
                           "raw: " + ASPECT + "\n" +
                           "a/r: " + aRatio;
        }
    }

    /// <summary>
    /// The parameter hides the field of the same name, so only the passed string is tested.
    /// </summary>
    void SetRatio(string aRatio) {
        Debug.Log("aRatio: " + aRatio);

        // if 3-2 (0.67): Load ClassicMode_3-2 scene
        // if 4-3 (0.75): Load ClassicMode_4-3 scene
        // if 5-3 (0.60): Load ClassicMode_5-3 scene
        // if 8-5 (0.62): Load ClassicMode_8-5 scene
        if (aRatio == "0.67") {
            Application.LoadLevel("ClassicMode_3-2");
        } else if (aRatio == "0.75") {
            Application.LoadLevel("ClassicMode_4-3");
        } else if (aRatio == "0.60" || aRatio == "0.65") {
            Application.LoadLevel("ClassicMode_5-3");
        } else if (aRatio == "0.62" || aRatio == "0.63") {
            Application.LoadLevel("ClassicMode_8-5");
        } else if (aRatio == "0.56") {
            Application.LoadLevel("ClassicMode_16-9");
        } else { 
            return;
        }
        
        // This line is reached only after a load call; unmatched ratios return earlier and leave
        // the text shown.
        guiText.enabled = false;
    }
}
