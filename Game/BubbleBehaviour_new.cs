/*
 * Drives one bubble: Start launches it upward with a tag-dependent impulse, then Update keeps
 * lifting it and LateUpdate keeps spinning it. Collisions push it off side walls, make it sticky
 * after it touches the top wall or a sticky bubble, and merge primary colors into mixed-color
 * prefabs, with each bubble of a pair destroying itself. A bubble ignores collisions until
 * liveActive is set, which happens on its first LiveTrigger entry or at once for mixed colors; a
 * second LiveTrigger entry scores and pops it. Scoring, sound and tutorial progress all go through
 * the Classic_gameControl and TutorialController found by tag in Start.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class BubbleBehaviour_new : MonoBehaviour
{
	/// <summary>
	/// Mixed-color prefabs spawned on merges; the plain set is used in modes 1 and 6, the _ss set
	/// in mode 2.
	/// </summary>
	public GameObject cyanBubbleSpawn;

	public GameObject purpleBubbleSpawn;

	public GameObject yellowBubbleSpawn;

	public GameObject cyanBubbleSpawn_ss;

	public GameObject purpleBubbleSpawn_ss;

	public GameObject yellowBubbleSpawn_ss;

	/// <summary>
	/// Upward force added every frame by Update, on top of the launch impulse from Start.
	/// </summary>
	public float speed;

	/// <summary>
	/// Spin applied every LateUpdate; rolled at start and halved on each wall hit, so 0.2 becomes
	/// 0.1 and then 0.05.
	/// </summary>
	public float torque1;

	/// <summary>
	/// Set on touching the top wall or a sticky bubble and never cleared here; sticky bubbles get
	/// no side-wall push and no bounce feedback.
	/// </summary>
	public bool Sticky;

	public bool getStuck;

	/// <summary>
	/// Collisions are ignored until this is true; OnTriggerEnter and the mixed-color branch of
	/// Start set it.
	/// </summary>
	public bool liveActive;

	public bool thresholdTrigger;

	/// <summary>
	/// True only during the first 1.5 seconds, while DampenSpeed triggers can slow the bubble.
	/// </summary>
	public bool speedDampThreshold;

	public bool playCollAnim;

	public GameObject splashAnim;

	public GameObject plusOne;

	public GameObject minusOne;

	public int tapcount;

	/// <summary>
	/// Game mode copied from the controller in Start: modes 1 and 2 allow merging, and mode 6 runs
	/// the tutorial checks.
	/// </summary>
	public int gMode;

	/// <summary>
	/// Assigned only for star bubbles.
	/// </summary>
	public string powerUp;

	public GameObject obj_GameController;

	public string reqBubbleTag;

	public GameObject obj_TutCtrl;

	public virtual IEnumerator Start()
	{
		// The game controller is read right away, so it must exist when a bubble starts; the
		// tutorial controller is only read when gMode is 6.
		obj_GameController = GameObject.FindWithTag("GameController");
		obj_TutCtrl = GameObject.FindWithTag("TutorialController");
		gMode = ((Classic_gameControl)obj_GameController.GetComponent(typeof(Classic_gameControl))).gameMode;
		reqBubbleTag = ((Classic_gameControl)obj_GameController.GetComponent(typeof(Classic_gameControl))).REQBUBBLE;
		liveActive = false;
		Sticky = false;
		// Calls setLoop(1) on the child component at spawn; wall bounces and sticky checks make
		// the same call.
		BubbleAnimScript aniScript = (BubbleAnimScript)GetComponentInChildren(typeof(BubbleAnimScript));
		aniScript.setLoop(1);
		speedDampThreshold = true;
		StartCoroutine(SpeedThresholdTrigger());
		// Launch speed and spin are rolled per bubble: red drifts left, blue drifts right and
		// green rises straight, each with an upward impulse of 1.5 to 3.
		float spawnSpeed = UnityEngine.Random.Range(1.5f, 3f);
		torque1 = UnityEngine.Random.Range(-0.2f, 0.3f);
		if (gameObject.tag == "RedBubble")
		{
			rigidbody.AddForce(UnityEngine.Random.Range(-0.1f, -0.25f), spawnSpeed, 0f, ForceMode.Impulse);
		}
		else if (gameObject.tag == "BlueBubble")
		{
			rigidbody.AddForce(UnityEngine.Random.Range(0.1f, 0.25f), spawnSpeed, 0f, ForceMode.Impulse);
		}
		else if (gameObject.tag == "GreenBubble")
		{
			rigidbody.AddForce(0f, spawnSpeed, 0f, ForceMode.Impulse);
		}
		else if (gameObject.tag == "CyanBubble" || gameObject.tag == "YellowBubble" || gameObject.tag == "PurpleBubble")
		{
			rigidbody.AddForce(0f, 1f, 0f, ForceMode.Impulse);
			liveActive = true;
			((Classic_gameControl)obj_GameController.GetComponent(typeof(Classic_gameControl))).ScorePlus("mixbubble");
			if (gMode == 6)
			{
				((TutorialController)obj_TutCtrl.GetComponent(typeof(TutorialController))).Step11();
			}
		}
		else if (gameObject.tag == "StarBubble")
		{
			if (((Classic_gameControl)obj_GameController.GetComponent(typeof(Classic_gameControl))).powerUpPotSpawn == 0)
			{
				rigidbody.AddForce(UnityEngine.Random.Range(-0.1f, -0.25f), 1.5f, 0f, ForceMode.Impulse);
			}
			else if (((Classic_gameControl)obj_GameController.GetComponent(typeof(Classic_gameControl))).powerUpPotSpawn == 1)
			{
				rigidbody.AddForce(0f, 1.5f, 0f, ForceMode.Impulse);
			}
			if (((Classic_gameControl)obj_GameController.GetComponent(typeof(Classic_gameControl))).powerUpPotSpawn == 2)
			{
				rigidbody.AddForce(UnityEngine.Random.Range(0.1f, 0.25f), 1.5f, 0f, ForceMode.Impulse);
			}
			// Range(0, 4) returns 0 to 3, so scoremultiply is chosen three times in four and
			// addtime once.
			int genPowerUp = UnityEngine.Random.Range(0, 4);
			if (genPowerUp == 0 || genPowerUp == 2 || genPowerUp == 3)
			{
				powerUp = "scoremultiply";
			}
			else if (genPowerUp == 1)
			{
				powerUp = "addtime";
			}
			yield return new WaitForSeconds(3f);
			PopBubble();
		}
		// Boundary checks start five seconds after this point and repeat every second; for star
		// bubbles this point is reached only after the three-second wait.
		InvokeRepeating("CheckBoundaries", 5f, 1f);
	}

	public virtual void Update()
	{
		rigidbody.AddForce(0f, speed, 0f);
	}

	public virtual void CheckBoundaries()
	{
		// Keeps the bubble while x is within -3..3 and y within -5..10; a bubble at x 3.2, for
		// example, is destroyed on the next check.
		if (transform.position.y >= -5 && transform.position.y <= 10 && transform.position.x <= 3 && transform.position.x >= -3)
		{
			return;
		}
		UnityEngine.Object.Destroy(gameObject);
	}

	public virtual void LateUpdate()
	{
		if (Input.GetKeyDown("n"))
		{
			Debug.Log(string.Empty + "Bubble GM: " + gMode);
		}
		rigidbody.AddRelativeTorque(new Vector3(0f, 0f, torque1));
		// Tutorial step 10 clears every bubble, each one destroying itself in its own LateUpdate.
		if (gMode == 6 && ((TutorialController)obj_TutCtrl.GetComponent(typeof(TutorialController))).tutStep == 10)
		{
			UnityEngine.Object.Destroy(gameObject);
		}
	}

	/// <summary>
	/// Closes the damping window 1.5 seconds after Start began it.
	/// </summary>
	public virtual IEnumerator SpeedThresholdTrigger()
	{
		yield return new WaitForSeconds(1.5f);
		speedDampThreshold = false;
	}

	/// <summary>
	/// The position is read before Destroy so the splash appears at the bubble's x and y, at z -3.
	/// </summary>
	public virtual void PopBubble()
	{
		float x = transform.position.x;
		float y = transform.position.y;
		((Classic_gameControl)obj_GameController.GetComponent(typeof(Classic_gameControl))).Audio("pop", true);
		UnityEngine.Object.Instantiate(splashAnim, new Vector3(x, y, -3f), transform.rotation);
		UnityEngine.Object.Destroy(gameObject);
	}

	public virtual void OnCollisionEnter(Collision col)
	{
		BubbleAnimScript aniScript = (BubbleAnimScript)GetComponentInChildren(typeof(BubbleAnimScript));
		// Bubbles that are not yet live neither bounce nor merge.
		if (!liveActive)
		{
			return;
		}
		// Side walls give an inward impulse of 1, and the top wall only marks the bubble sticky;
		// all three halve the spin.
		if (col.gameObject.tag == "leftWall")
		{
			torque1 *= 0.5f;
			if (!Sticky)
			{
				rigidbody.AddForce(1f, 0f, 0f, ForceMode.Impulse);
				aniScript.setLoop(1);
				((Classic_gameControl)obj_GameController.GetComponent(typeof(Classic_gameControl))).Audio("bounce", false);
			}
		}
		else if (col.gameObject.tag == "rightWall")
		{
			torque1 *= 0.5f;
			if (!Sticky)
			{
				rigidbody.AddForce(-1f, 0f, 0f, ForceMode.Impulse);
				aniScript.setLoop(1);
				((Classic_gameControl)obj_GameController.GetComponent(typeof(Classic_gameControl))).Audio("bounce", false);
			}
		}
		else if (col.gameObject.tag == "topWall")
		{
			torque1 *= 0.5f;
			if (!Sticky)
			{
				aniScript.setLoop(1);
				((Classic_gameControl)obj_GameController.GetComponent(typeof(Classic_gameControl))).Audio("bounce", false);
			}
			Sticky = true;
		}
		// Each bubble of a pair handles only itself: for blue and green, the blue side spawns cyan
		// and destroys itself while the green side just destroys itself. That gives one new bubble
		// and one merge sound, and in the same way red plus blue gives purple and red plus green
		// gives yellow.
		if (gMode == 1 || gMode == 2)
		{
			if (gameObject.tag == "BlueBubble")
			{
				if (col.gameObject.tag == "RedBubble")
				{
					((Classic_gameControl)obj_GameController.GetComponent(typeof(Classic_gameControl))).Audio("merge", false);
					UnityEngine.Object.Destroy(gameObject);
				}
				else if (col.gameObject.tag == "GreenBubble")
				{
					if (gMode == 1)
					{
						UnityEngine.Object.Instantiate(cyanBubbleSpawn, transform.position, transform.rotation);
					}
					else if (gMode == 2)
					{
						UnityEngine.Object.Instantiate(cyanBubbleSpawn_ss, transform.position, transform.rotation);
					}
					((Classic_gameControl)obj_GameController.GetComponent(typeof(Classic_gameControl))).Audio("merge", false);
					UnityEngine.Object.Destroy(gameObject);
				}
				else if (col.gameObject.tag == "BlueBubble" || col.gameObject.tag == "CyanBubble" || col.gameObject.tag == "PurpleBubble" || col.gameObject.tag == "YellowBubble")
				{
					// Same-color and mixed contacts do not merge; they only pass stickiness along.
					CheckOtherSticky(col);
				}
			}
			else if (gameObject.tag == "RedBubble")
			{
				if (col.gameObject.tag == "GreenBubble")
				{
					((Classic_gameControl)obj_GameController.GetComponent(typeof(Classic_gameControl))).Audio("merge", false);
					if (gMode == 1)
					{
						UnityEngine.Object.Instantiate(yellowBubbleSpawn, transform.position, transform.rotation);
					}
					else if (gMode == 2)
					{
						UnityEngine.Object.Instantiate(yellowBubbleSpawn_ss, transform.position, transform.rotation);
					}
					UnityEngine.Object.Destroy(gameObject);
				}
				else if (col.gameObject.tag == "BlueBubble")
				{
					if (gMode == 1)
					{
						UnityEngine.Object.Instantiate(purpleBubbleSpawn, transform.position, transform.rotation);
					}
					else if (gMode == 2)
					{
						UnityEngine.Object.Instantiate(purpleBubbleSpawn_ss, transform.position, transform.rotation);
					}
					UnityEngine.Object.Destroy(gameObject);
				}
				else if (col.gameObject.tag == "RedBubble" || col.gameObject.tag == "CyanBubble" || col.gameObject.tag == "PurpleBubble" || col.gameObject.tag == "YellowBubble")
				{
					CheckOtherSticky(col);
				}
			}
			else if (gameObject.tag == "GreenBubble")
			{
				if (col.gameObject.tag == "RedBubble" || col.gameObject.tag == "BlueBubble")
				{
					UnityEngine.Object.Destroy(gameObject);
				}
				else if (col.gameObject.tag == "GreenBubble" || col.gameObject.tag == "CyanBubble" || col.gameObject.tag == "PurpleBubble" || col.gameObject.tag == "YellowBubble")
				{
					CheckOtherSticky(col);
				}
			}
			else if (gameObject.tag == "CyanBubble")
			{
				if (col.gameObject.tag == "CyanBubble" || col.gameObject.tag == "PurpleBubble" || col.gameObject.tag == "YellowBubble")
				{
					CheckOtherSticky(col);
				}
			}
			else if (gameObject.tag == "PurpleBubble")
			{
				if (col.gameObject.tag == "PurpleBubble" || col.gameObject.tag == "YellowBubble")
				{
					CheckOtherSticky(col);
				}
			}
			else if (gameObject.tag == "YellowBubble" && col.gameObject.tag == "YellowBubble")
			{
				CheckOtherSticky(col);
			}
		}
		else
		{
			// Outside modes 1 and 2, merging happens only in the tutorial at step 1101 once
			// step11Action is set; in every other case handling ends after the walls.
			if (gMode != 6 || ((TutorialController)obj_TutCtrl.GetComponent(typeof(TutorialController))).tutStep != 1101 || !((TutorialController)obj_TutCtrl.GetComponent(typeof(TutorialController))).step11Action)
			{
				return;
			}
			if (gameObject.tag == "BlueBubble")
			{
				if (col.gameObject.tag == "RedBubble")
				{
					((Classic_gameControl)obj_GameController.GetComponent(typeof(Classic_gameControl))).Audio("merge", false);
					UnityEngine.Object.Destroy(gameObject);
				}
				else if (col.gameObject.tag == "GreenBubble")
				{
					if (gMode == 6)
					{
						UnityEngine.Object.Instantiate(cyanBubbleSpawn, transform.position, transform.rotation);
					}
					else if (gMode == 7)
					{
						UnityEngine.Object.Instantiate(cyanBubbleSpawn_ss, transform.position, transform.rotation);
					}
					((Classic_gameControl)obj_GameController.GetComponent(typeof(Classic_gameControl))).Audio("merge", false);
					UnityEngine.Object.Destroy(gameObject);
				}
				else if (col.gameObject.tag == "BlueBubble" || col.gameObject.tag == "CyanBubble" || col.gameObject.tag == "PurpleBubble" || col.gameObject.tag == "YellowBubble")
				{
					// In the tutorial, a primary bubble touching a non-merging bubble stops here
					// and does not take on stickiness.
					return;
				}
			}
			else if (gameObject.tag == "RedBubble")
			{
				if (col.gameObject.tag == "GreenBubble")
				{
					((Classic_gameControl)obj_GameController.GetComponent(typeof(Classic_gameControl))).Audio("merge", false);
					if (gMode == 6)
					{
						UnityEngine.Object.Instantiate(yellowBubbleSpawn, transform.position, transform.rotation);
					}
					else if (gMode == 7)
					{
						UnityEngine.Object.Instantiate(yellowBubbleSpawn_ss, transform.position, transform.rotation);
					}
					UnityEngine.Object.Destroy(gameObject);
				}
				else if (col.gameObject.tag == "BlueBubble")
				{
					if (gMode == 6)
					{
						UnityEngine.Object.Instantiate(purpleBubbleSpawn, transform.position, transform.rotation);
					}
					else if (gMode == 7)
					{
						UnityEngine.Object.Instantiate(purpleBubbleSpawn_ss, transform.position, transform.rotation);
					}
					UnityEngine.Object.Destroy(gameObject);
				}
				else
				{
					if (col.gameObject.tag == "RedBubble" || col.gameObject.tag == "CyanBubble" || col.gameObject.tag == "PurpleBubble" || col.gameObject.tag == "YellowBubble")
					{
						return;
					}
				}
			}
			else if (gameObject.tag == "GreenBubble")
			{
				if (col.gameObject.tag == "RedBubble" || col.gameObject.tag == "BlueBubble")
				{
					UnityEngine.Object.Destroy(gameObject);
				}
				else
				{
					if (col.gameObject.tag == "GreenBubble" || col.gameObject.tag == "CyanBubble" || col.gameObject.tag == "PurpleBubble" || col.gameObject.tag == "YellowBubble")
					{
						return;
					}
				}
			}
			else if (gameObject.tag == "CyanBubble")
			{
				if (col.gameObject.tag == "CyanBubble" || col.gameObject.tag == "PurpleBubble" || col.gameObject.tag == "YellowBubble")
				{
					CheckOtherSticky(col);
				}
			}
			else if (gameObject.tag == "PurpleBubble")
			{
				if (col.gameObject.tag == "PurpleBubble" || col.gameObject.tag == "YellowBubble")
				{
					CheckOtherSticky(col);
				}
			}
			else if (gameObject.tag == "YellowBubble")
			{
				if (col.gameObject.tag == "YellowBubble")
				{
					CheckOtherSticky(col);
				}
			}
		}
	}

	/// <summary>
	/// Plays bounce feedback only while this bubble is not yet sticky, then takes on the other
	/// bubble's stickiness, so sticking spreads down a chain of touching bubbles from the top wall.
	/// The other object must carry this component, which holds for the bubble tags passed in.
	/// </summary>
	public virtual void CheckOtherSticky(Collision col)
	{
		BubbleAnimScript aniScript = (BubbleAnimScript)GetComponentInChildren(typeof(BubbleAnimScript));
		bool sticky = ((BubbleBehaviour_new)col.gameObject.GetComponent(typeof(BubbleBehaviour_new))).Sticky;
		if (!Sticky)
		{
			aniScript.setLoop(1);
			((Classic_gameControl)obj_GameController.GetComponent(typeof(Classic_gameControl))).Audio("bounce", false);
		}
		if (sticky)
		{
			Sticky = true;
		}
	}

	public virtual void OnTriggerEnter(Collider col)
	{
		// A bubble crosses the LiveTrigger twice: the first entry only makes it live, and the
		// second scores it.
		if (col.gameObject.tag == "LiveTrigger" && !liveActive)
		{
			liveActive = true;
			return;
		}
		if (col.gameObject.tag == "LiveTrigger" && liveActive == true)
		{
			// Tutorial step 7 completes once, on the first bubble scored while step7Action is set.
			if (gMode == 6 && ((TutorialController)obj_TutCtrl.GetComponent(typeof(TutorialController))).tutStep == 7 && ((TutorialController)obj_TutCtrl.GetComponent(typeof(TutorialController))).step7Action)
			{
				((TutorialController)obj_TutCtrl.GetComponent(typeof(TutorialController))).Step7(true);
				((TutorialController)obj_TutCtrl.GetComponent(typeof(TutorialController))).step7Action = false;
			}
			// The controller gets TagCheck before ScorePlusObject, and then the bubble pops with
			// sound and splash.
			((Classic_gameControl)obj_GameController.GetComponent(typeof(Classic_gameControl))).TagCheck("LiveTrigger");
			((Classic_gameControl)obj_GameController.GetComponent(typeof(Classic_gameControl))).ScorePlusObject(gameObject, "LiveTrigger");
			PopBubble();
			return;
		}
		// DampenSpeed acts only in the first 1.5 seconds after spawn and gives a downward impulse
		// of 0.5.
		if (col.gameObject.tag == "DampenSpeed" && speedDampThreshold)
		{
			rigidbody.AddForce(0f, -0.5f, 0f, ForceMode.Impulse);
			return;
		}
		// Leaving through the bottom removes the bubble with no score, sound or splash.
		if (col.gameObject.tag == "bottomWall")
		{
			UnityEngine.Object.Destroy(gameObject);
		}
	}

	public virtual void Main()
	{
	}
}
