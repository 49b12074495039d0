using UnityEngine;

public class CameraScript : MonoBehaviour {

    // Start is called just before any of the Update methods is called the first time. 
    public string aRatio;
    void Start() {
    }

    // Update is called once per frame
    void Update() {
        if (Input.GetKeyDown(KeyCode.O)) {
            CamOrthoResize();
        }
    }

    void CamOrthoResize() {
        // calculate aspect ratio
        float w = Screen.width;
        float h = Screen.height;
        float ASPECT = w / h;
        aRatio = ASPECT.ToString("F2");
        Debug.Log("aRatio: " + aRatio);

        // if 3-2 (0.67):   orthographicSize: 4
        // if 4:3  (0.75):  orthographicSize: 3.6
        // if 5:3  (0.60):  orthographicSize: 4.6
        // if 8:5  (0.62):  orthographicSize: 4.3
        // if 16:9 (0.56): Load ClassicMode_16-9 scene
        if (aRatio == "0.67") {
            ChangeCameraOrthoSize(4);
        } else if (aRatio == "0.75") {
            ChangeCameraOrthoSize(3.6f);
        } else if (aRatio == "0.60") {
            ChangeCameraOrthoSize(4.6f);
        } else if (aRatio == "0.62" || aRatio == "0.63") {
            ChangeCameraOrthoSize(4.3f);
        } else if (aRatio == "0.56") {
            Application.LoadLevel("ClassicMode_16-9");
        } else {
            return;
        }
        
        // nicety: set text bar to show aRatio
        if (gameObject.name == "ScreenSize Text") {
            guiText.text = aRatio;
        }
    }

    void ChangeCameraOrthoSize(float size) {
        if (gameObject.name == "Camera") {
            camera.orthographicSize = size;
        } else {
            return;
        }
    }
}
