/// <summary>
/// Drives a floating power-up label that reads and writes flags on the Classic_gameControl
/// component of the object tagged GameController. Start sets the label text. For a score-multiplier
/// sprite, Start either claims the single multiplier slot or sets killExistingMultiplierSprite so
/// the existing one is removed. TravelUp then lerps the sprite to a fixed spot, waits, plays the
/// end sound and starts GoToGUI, which flies it along a quadratic Bezier curve and destroys it.
/// Update destroys the object as soon as gameMode is not 1, clearing the multiplier flags first.
/// </summary>
[System.Serializable]
public class PowerUpBehaviourScript : UnityEngine.MonoBehaviour {
    public float StartPointX;
    public float StartPointY;
    public float ControlPointX;
    public float ControlPointY;
    public float EndPointX;
    public float EndPointY;
    public float CurveX;
    public float CurveY;
    public float BezierTime;
    public UnityEngine.Transform mySphere;
    public UnityEngine.GameObject obj_CGC;
    public PowerUpBehaviourScript obj_text;
    public bool killReady;
    public bool killSignal;
    public string ability;

    public void Update() {
		if (killReady == true) {
            if (((Classic_gameControl)obj_CGC.GetComponent(typeof(Classic_gameControl))).killExistingMultiplierSprite == true) {
				
			}
		}

        // Leaving game mode 1 cancels the power-up. The shared flags are reset so a later
        // multiplier sprite can claim the slot again.
        if (((Classic_gameControl)obj_CGC.GetComponent(typeof(Classic_gameControl))).gameMode != 1) {
            ((Classic_gameControl)obj_CGC.GetComponent(typeof(Classic_gameControl))).existsMultiplierSprite = false;
            ((Classic_gameControl)obj_CGC.GetComponent(typeof(Classic_gameControl))).multiplierActive = false;
            UnityEngine.Object.Destroy(gameObject);
        }
    }

    /// <summary>
    /// Clears the kill request, waits one frame, then destroys this object.
    /// </summary>
    public System.Collections.IEnumerator KillObject() {
        ((Classic_gameControl)obj_CGC.GetComponent(typeof(Classic_gameControl))).killExistingMultiplierSprite = false;

        yield return null;
        UnityEngine.Object.Destroy(gameObject);
    }

    public void Start() {
        float score;

        UnityEngine.Vector3 curPos;
        curPos = transform.position;
        // Every power-up starts at height 2, wherever it was spawned.
        curPos.y = 2;
        transform.position = curPos;

        // obj_CGC is only set here, so Update and the coroutines depend on Start having run first;
        // Unity calls Start before the first Update.
        obj_CGC = UnityEngine.GameObject.FindWithTag("GameController");
        if (ability == "scoremultiply") {
            score = ((Classic_gameControl)obj_CGC.GetComponent(typeof(Classic_gameControl))).scoreMultiplier;
            ((UnityEngine.TextMesh)obj_text.GetComponent(typeof(UnityEngine.TextMesh))).text = ("Score x" + score);
        }
		else if (ability == "addtime")
            ((UnityEngine.TextMesh)obj_text.GetComponent(typeof(UnityEngine.TextMesh))).text = "Time +5";
		
		// If no multiplier sprite exists yet, this one claims the slot and becomes killable at
		// once. Otherwise it asks the existing sprite to go away, and FlipKillReadySwitch makes
		// this one killable 0.1 seconds later.
		if (gameObject.name == "multiplierSprite(Clone)" && ability == "scoremultiply")
			if (!((Classic_gameControl)obj_CGC.GetComponent(typeof(Classic_gameControl))).existsMultiplierSprite) {
				((Classic_gameControl)obj_CGC.GetComponent(typeof(Classic_gameControl))).existsMultiplierSprite = true;
				((Classic_gameControl)obj_CGC.GetComponent(typeof(Classic_gameControl))).multiplierActive = true;
				killReady = true;
			}
			else if (((Classic_gameControl)obj_CGC.GetComponent(typeof(Classic_gameControl))).existsMultiplierSprite) {
                killReady = false;
				((Classic_gameControl)obj_CGC.GetComponent(typeof(Classic_gameControl))).killExistingMultiplierSprite = true;
				StartCoroutine_Auto(FlipKillReadySwitch());
            }
		
		// The label object stays where it is; every other object moves.
		if (gameObject.name != "text_multiplier")
			StartCoroutine_Auto( TravelUp(ability));
    }

    public System.Collections.IEnumerator FlipKillReadySwitch() {
        yield return new UnityEngine.WaitForSeconds(0.1f);

        killReady = true;
    }

    public System.Collections.IEnumerator TravelUp(string ability) {
        UnityEngine.Vector3 start = gameObject.transform.position;
        UnityEngine.Vector3 end = new UnityEngine.Vector3(0f, 0f, 0f);
        int speed = 9;
        int waitTime = 0;
		
		// Score multipliers rest higher and linger 7 seconds. Add-time labels rest lower, linger 1
		// second and set the Bezier points for their exit. For any other ability, end stays at the
		// origin and the wait is 0.
		if (ability == "scoremultiply") {
			end = new UnityEngine.Vector3(1.8f, 4f, -2f);
			waitTime = 7;
		}
		else if (ability == "addtime") {
			end = new UnityEngine.Vector3(1.8f, 3f, -2f);

			waitTime = 1;
			StartPointX = 1.8f;
		    StartPointY = 3f;
		    ControlPointX = 1.8f;
		    ControlPointY = 2f;
		    EndPointX = 5f;
		    EndPointY = 1.5f;
		}
		
        if (gameObject.name == "multiplierSprite(Clone)") {
			float t = 0;
			while (t < 1) {
				t = t + UnityEngine.Time.deltaTime * speed;
				gameObject.transform.position = UnityEngine.Vector3.Lerp(start, end, t);
				yield return null;
				// The check runs after the yield on the frame where t passed 1. So the wait, the
				// end sound and GoToGUI start right after the object reaches end.
				if (t > 1) {
                    yield return new UnityEngine.WaitForSeconds(waitTime);

                    ((Classic_gameControl)obj_CGC.GetComponent(typeof(Classic_gameControl))).Audio("powerupend", false);
				    StartCoroutine_Auto( GoToGUI());
				}
			}
		}
		else if (gameObject.name == "text_multiplier")
            yield break;
    }

    public System.Collections.IEnumerator GoToGUI() {
        if (gameObject.name == "multiplierSprite(Clone)") {
            float t = 0f;
            while (t < 1f) {
                // t is never advanced, so this check is the only way out of the loop.
                if (BezierTime >= 1f) {
                    UnityEngine.Object.Destroy(gameObject);
                    yield break;
                }

                // At 4 per second, the curve takes about a quarter of a second.
                BezierTime += UnityEngine.Time.deltaTime * 4f;
                // Quadratic Bezier: (1-b)^2 P0 + 2b(1-b) P1 + b^2 P2. With the add-time points at
                // b = 0.5, X = 0.45 + 0.9 + 1.25 = 2.6 and Y = 0.75 + 1 + 0.375 = 2.125.
                CurveX = (1 - BezierTime) * (1 - BezierTime) * StartPointX + 2 * BezierTime * (1 - BezierTime) * ControlPointX + BezierTime * BezierTime * EndPointX;
                CurveY = (1 - BezierTime) * (1 - BezierTime) * StartPointY + 2 * BezierTime * (1 - BezierTime) * ControlPointY + BezierTime * BezierTime * EndPointY;
                transform.position = new UnityEngine.Vector3(CurveX, CurveY, 0f);
                UnityEngine.Vector3 curPos = transform.position;
                // z is forced to -2 after the curve sets it to 0, matching the depth TravelUp ends
                // at.
                curPos.z = -2;
                transform.position = curPos;
                yield return null;
            }
        }
    }
}
