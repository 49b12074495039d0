/// <summary>
/// Runs a power-up that keeps a typed reference to Classic_gameControl. The
/// multiplierSpriteNEW(Clone) object copies its multiplier and ability into its label object
/// obj_text and starts TravelUp. The text_multiplier label waits 0.1 seconds and then shows the
/// copied values. TravelUp lerps the sprite to a resting spot, waits, and resets the score
/// multiplier for score power-ups; GoToGUI then flies the sprite along a quadratic Bezier curve and
/// destroys it.
/// </summary>
[System.Serializable]
public class PowerUpBehaviourScriptNEW : UnityEngine.MonoBehaviour {
    public Classic_gameControl obj_CGC;
    public string ability;
    public int multiplier;
    public PowerUpBehaviourScriptNEW obj_text;
   
    public float StartPointX;
    public float StartPointY;
    public float ControlPointX;
    public float ControlPointY;
    public float EndPointX;
    public float EndPointY;
    public float CurveX = 0f;
    public float CurveY = 0f;
    public float BezierTime;
    public UnityEngine.Transform mySphere;

    public System.Collections.IEnumerator Start() {
        obj_CGC = (Classic_gameControl)UnityEngine.GameObject.FindWithTag("GameController").GetComponent(typeof(Classic_gameControl));
        if (gameObject.name == "multiplierSpriteNEW(Clone)") {
            if (ability == "scoremultiply") {
                // obj_text has to be assigned for sprite objects, or this line throws. The copied
                // multiplier is the number the label later shows.
                obj_text.multiplier = multiplier;
                StartCoroutine_Auto( TravelUp("scoremultiply"));
            }
		    else if (ability == "addtime") {
                obj_text.multiplier = multiplier;
                StartCoroutine_Auto( TravelUp("addtime"));
            }

		    obj_text.ability = ability;
	    }
	
	    else if (gameObject.name == "text_multiplier") {
            // The delay lets the sprite's Start write multiplier and ability into this object
            // before they are read.
            yield return new UnityEngine.WaitForSeconds(0.1f);
            if (ability == "scoremultiply")
				((UnityEngine.TextMesh)GetComponent(typeof(UnityEngine.TextMesh))).text = ("Score x" + multiplier);
			else if (ability == "addtime")
				((UnityEngine.TextMesh)GetComponent(typeof(UnityEngine.TextMesh))).text = "Time +5";
	    }
    }

    public System.Collections.IEnumerator LifeTimer() {
		int speed = 1;
		float t = 0;

		t = 0;
		// Counts about 6 seconds of frame time and then finishes without changing any state.
		while (t < 6f) {
			t = t + UnityEngine.Time.deltaTime * speed;
			yield return null;
		}
    }

    public System.Collections.IEnumerator TravelUp(string ability) {
		UnityEngine.Vector3 start = gameObject.transform.position;
		UnityEngine.Vector3 end = new UnityEngine.Vector3(0f, 0f, 0f);
		int speed = 9;
		int waitTime = 0;

		if (ability == "scoremultiply") {
			end = new UnityEngine.Vector3(1.6f, 4f, -2f);
			waitTime = 7;
		}
		else if (ability == "addtime") {
			// Only add-time sets the Bezier points. For score power-ups, GoToGUI uses whatever
			// values the points already hold.
			end = new UnityEngine.Vector3(1.8f, 3f, -2f);

			waitTime = 1;
			StartPointX = 1.8f;
		    StartPointY = 3f;
		    ControlPointX = 1.8f;
		    ControlPointY = 2f;
		    EndPointX = 5f;
		    EndPointY = 1.5f;
		}
		
		float t = 0;
		while (t < 1) {
			t = t + UnityEngine.Time.deltaTime * speed;
			gameObject.transform.position = UnityEngine.Vector3.Lerp(start, end, t);
			yield return null;
			if (t > 1) {
				yield return new UnityEngine.WaitForSeconds(waitTime);
				// After the 7-second hold, the game's score multiplier is set to 0, ending the
				// bonus before the sprite flies off.
				if (ability == "scoremultiply")
                    obj_CGC.SetScoreMultiplier(0);
				StartCoroutine_Auto( GoToGUI());
			}
		}
    }

    public System.Collections.IEnumerator GoToGUI() {
        float t = 0;
        while (t < 1) {
            // t never changes, so this is the loop's only exit. BezierTime starts from its
            // serialized value, so a value already at 1 destroys the object on the first frame.
            if (BezierTime >= 1) {
                UnityEngine.Object.Destroy(gameObject);
                yield break;
            }

            // At 4 per second, the flight along the curve takes about a quarter of a second.
            BezierTime += UnityEngine.Time.deltaTime * 4f;
            CurveX = (1 - BezierTime) * (1 - BezierTime) * StartPointX + 2 * BezierTime * (1 - BezierTime) * ControlPointX + BezierTime * BezierTime * EndPointX;
            CurveY = (1 - BezierTime) * (1 - BezierTime) * StartPointY + 2 * BezierTime * (1 - BezierTime) * ControlPointY + BezierTime * BezierTime * EndPointY;
            transform.position = new UnityEngine.Vector3(CurveX, CurveY, 0f);
            UnityEngine.Vector3 curPos = transform.position;
            curPos.z = -2;
            transform.position = curPos;
            yield return null;
        }
    }

    public void DestroyObject() {
        UnityEngine.Object.Destroy(gameObject);
    }
}
