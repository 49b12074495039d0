/*
 * The scene loader: builds in code, as Unity would load them, the scenes that the game names: the
 * start scene, the main scene (every "ClassicMode_…" name) and the older "TitleScreen". It creates
 * the objects that the scripts find by name or tag, the prefabs they instantiate and the
 * references they read. Art and sound are blank placeholders: named AudioClip and Texture2D objects.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Commands.Start registers Load as the engine's scene loader. Each call builds one scene's objects
/// in code and wires the references between them.
/// </summary>
public static class Scenes
{
	public const string StartScene = "StartScene";

	/// <summary>The camera's orthographic size of each main scene, as CameraScript sets it per ratio.</summary>
	static readonly Dictionary<string, float> cameraSizes = new Dictionary<string, float>
	{
		{ "ClassicMode_3-2", 4f }, { "ClassicMode_4-3", 3.6f }, { "ClassicMode_5-3", 4.6f }, { "ClassicMode_8-5", 4.3f }, { "ClassicMode_16-9", 4.9f },
	};

	/// <summary>
	/// Load returns false for a name it does not know. A "ClassicMode_" name missing from
	/// cameraSizes still loads, with size 4.6, the same as "ClassicMode_5-3".
	/// </summary>
	public static bool Load(string name)
	{
		if (name == StartScene)
		{
			// The tag and the GUIText are there so that StartScript finds and writes to this
			// object.
			GameObject start = Make("StartObject", null, Vector3.zero, "StartObject");
			start.AddComponent<GUIText>();
			start.AddComponent<StartScript>();
		}
		else if (name == "TitleScreen")
			TitleScreen();
		else if (name.StartsWith("ClassicMode_"))
			MainScene(cameraSizes.TryGetValue(name, out float size) ? size : 4.6f);
		else
			return false;
		return true;
	}

	// ---- building blocks ----

	/// <summary>A scene object, or a prefab's part when its parent is a prefab.</summary>
	static GameObject Make(string name, GameObject parent, Vector3 local, string tag = null)
	{
		// A tag is set only when one is given. The parent is attached before the position is set,
		// so local is relative to the parent, or is the world position when there is no parent.
		GameObject go = new GameObject(name);
		if (tag != null)
			go.tag = tag;
		if (parent != null)
			go.transform.parent = parent.transform;
		go.transform.localPosition = local;
		return go;
	}

	static GameObject Prefab(string name, Vector3 position, string tag = null)
	{
		// The object comes from Engine.Prefab, and only its tag and position are set here. The
		// scripts instantiate clones of it.
		GameObject go = Engine.Prefab(name);
		if (tag != null)
			go.tag = tag;
		go.transform.localPosition = position;
		return go;
	}

	static BoxCollider Box(GameObject go, float width, float height, bool trigger = false)
	{
		BoxCollider box = go.AddComponent<BoxCollider>();
		// Every collider is 0.1 deep. Width and height are in world units, as in 5.6 by 1.2 for
		// the trigger plane.
		box.size = new Vector3(width, height, 0.1f);
		box.isTrigger = trigger;
		return box;
	}

	static TextMesh Text(GameObject go, string text = "")
	{
		TextMesh mesh = go.AddComponent<TextMesh>();
		mesh.text = text;
		return mesh;
	}

	/// <summary>
	/// The clip and texture are empty placeholders that carry only a name.
	/// </summary>
	static AudioClip Clip(string name) => new AudioClip { name = name };

	static Texture2D Tex(string name) => new Texture2D(1, 1) { name = name };

	static T With<T>(GameObject go, Action<T> wire = null) where T : Component
	{
		// The wiring runs right after AddComponent, so the fields are set before the component is
		// returned.
		T c = go.AddComponent<T>();
		wire?.Invoke(c);
		return c;
	}

	// ---- the main scene ----

	static void MainScene(float cameraSize)
	{
		// The camera looks along +z from z -10; the play area is x -2.5 … 3.1, y -0.6 … 8.6 at 480x800.
		GameObject cam = Make("Camera", null, new Vector3(0.3f, 4f, -10f), "MainCamera");
		// The size comes from cameraSizes, for example 3.6 for "ClassicMode_4-3".
		cam.AddComponent<Camera>().orthographicSize = cameraSize;
		cam.AddComponent<CameraScript>();
		GameObject sizeText = Make("ScreenSize Text", null, new Vector3(0.3f, 0f, -9f));
		sizeText.AddComponent<GUIText>();
		// The screen-size text carries a second CameraScript of its own.
		sizeText.AddComponent<CameraScript>();

		// Classic_gameControl starts first: the GUI scripts read its aRatio in their own Start.
		Classic_gameControl cgc = Controller<Classic_gameControl>("GameController");
		// The social controller is placed on the GameController object and reaches Simon through
		// obj_GooglePlay.
		GoogleSocialController social = cgc.gameObject.AddComponent<GoogleSocialController>();
		TutorialController tut = Controller<TutorialController>("TutorialController");
		Simon_gameControl simon = Controller<Simon_gameControl>("SimonController");
		// This interface object shares Simon's controller object. It is wired to Classic's
		// controller and the title at the end.
		SimonGC_JSinterface iface = simon.gameObject.AddComponent<SimonGC_JSinterface>();
		TutorialControllerSimon simonTut = Controller<TutorialControllerSimon>("SimonTutControl");

		// The cover takes the taps on the board while shown: in front of the bubbles, behind GUI and sheets;
		// a trigger, as the sheets are, so that it stops no bubble.
		GameObject coverObject = Make("CoverScreen", null, new Vector3(-10f, 4f, -4f));
		// The cover starts at x -10, off the view to the left. At z -4 it is closer to the camera
		// than the bubbles at z 0.
		Box(coverObject, 6f, 9.6f, true);
		CoverScreenCS cover = coverObject.AddComponent<CoverScreenCS>();
		GameObject smoke = Make("SmokeEmitter", null, new Vector3(0.3f, 0f, 0f));
		smoke.AddComponent<ParticleSystem>();
		ParticleEffect_smoke smokeScript = smoke.AddComponent<ParticleEffect_smoke>();
		// Classic and Simon share this one AdMobScript.
		AdMobScript ads = Make("AdMob", null, Vector3.zero).AddComponent<AdMobScript>();

		// The board: plane with its three pots, walls and triggers.
		GameObject planeObject = Make("TriggerPlane", null, new Vector3(0.3f, 0.3f, 0f), "touchTriggerPlane");
		// The center is pushed 1 unit in z, placing the plane's trigger behind the bubbles.
		Box(planeObject, 5.6f, 1.2f, true).center = new Vector3(0f, 0f, 1f);
		TriggerPlaneSScontrol plane = planeObject.AddComponent<TriggerPlaneSScontrol>();
		// The left, right and top walls are solid and keep bubbles in.
		Box(Make("LeftWall", null, new Vector3(-2.7f, 4f, 0f), "leftWall"), 0.4f, 12f);
		Box(Make("RightWall", null, new Vector3(3.3f, 4f, 0f), "rightWall"), 0.4f, 12f);
		Box(Make("TopWall", null, new Vector3(0.3f, 8.8f, 0f), "topWall"), 7f, 0.4f);
		// The bottom wall is a trigger, so bubbles pass into it rather than bounce off.
		Box(Make("BottomWall", null, new Vector3(0.3f, -1.5f, 0f), "bottomWall"), 7f, 0.6f, true);
		// The triggers sit behind the bubbles, as the plane does, so that a tap on a bubble crossing them hits the bubble.
		Box(Make("LiveTrigger", null, new Vector3(0.3f, 3f, 0f), "LiveTrigger"), 6f, 0.2f, true).center = new Vector3(0f, 0f, 1f);
		// Like LiveTrigger, DampenSpeed is a thin trigger band whose collider sits 1 unit behind.
		Box(Make("DampenSpeed", null, new Vector3(0.3f, 0.8f, 0f), "DampenSpeed"), 6f, 0.4f, true).center = new Vector3(0f, 0f, 1f);

		// Prefabs the games spawn.
		GameObject splash = Prefab("splashAnim", Vector3.zero);
		// Each splash clone is removed after 0.5 s.
		splash.AddComponent<killPrefabAnim>().Seconds = 0.5f;
		GameObject particles = Make("particles", splash, Vector3.zero);
		particles.AddComponent<ParticleSystem>();
		particles.AddComponent<Renderer>();
		particles.AddComponent<ParticleSortLayerScript>();
		// The kill collider is tagged bottomWall, like the bottom wall. It covers the board as an
		// 8 by 12 trigger and lasts 0.1 s.
		GameObject killer = Prefab("BubbleKillCollider", new Vector3(0.3f, 3.4f, -0.6f), "bottomWall");
		Box(killer, 8f, 12f, true);
		killer.AddComponent<killPrefabAnim>().Seconds = 0.1f;
		GameObject plusone = Prefab("plusone", Vector3.zero);
		Text(plusone);
		plusone.AddComponent<ScorePlusScript>();

		// This builds 10 prefabs: the 7 plain colours plus _ss variants for Cyan, Purple and
		// Yellow. For example, key "Cyan_ss" gets a prefab named "CyanBubble_ss" with tag
		// "CyanBubble".
		Dictionary<string, GameObject> bubbles = new Dictionary<string, GameObject>();
		foreach (string colour in new[] { "Cyan", "Purple", "Yellow", "Red", "Green", "Blue", "Star" })
			foreach (string suffix in new[] { "", "_ss" })
				if (suffix == "" || colour == "Cyan" || colour == "Purple" || colour == "Yellow")
					bubbles[colour + suffix] = Bubble(colour + "Bubble" + suffix, colour + "Bubble", splash, suffix != "");
		// Every bubble gets the same six spawn prefabs, the _ss bubbles included.
		foreach (GameObject b in bubbles.Values)
		{
			BubbleBehaviour_new behaviour = b.GetComponent<BubbleBehaviour_new>();
			behaviour.cyanBubbleSpawn = bubbles["Cyan"];
			behaviour.purpleBubbleSpawn = bubbles["Purple"];
			behaviour.yellowBubbleSpawn = bubbles["Yellow"];
			behaviour.cyanBubbleSpawn_ss = bubbles["Cyan_ss"];
			behaviour.purpleBubbleSpawn_ss = bubbles["Purple_ss"];
			behaviour.yellowBubbleSpawn_ss = bubbles["Yellow_ss"];
		}
		// The plane spawns Red, Green, Blue and Star bubbles, and reports to both controllers.
		plane.obj_SimonGC = simon;
		plane.obj_ClassicGC = cgc;
		plane.RedBubble = bubbles["Red"];
		plane.GreenBubble = bubbles["Green"];
		plane.BlueBubble = bubbles["Blue"];
		plane.StarBubble = bubbles["Star"];

		GameObject star = Prefab("multiplierSpriteNEW", new Vector3(0.3f, 2f, -3f));
		PowerUpBehaviourScriptNEW starScript = star.AddComponent<PowerUpBehaviourScriptNEW>();
		GameObject starText = Make("text_multiplier", star, new Vector3(0f, -0.4f, 0f));
		Text(starText);
		// The text child has its own PowerUpBehaviourScriptNEW, and the star's obj_text points at
		// it.
		starScript.obj_text = starText.AddComponent<PowerUpBehaviourScriptNEW>();

		// The title menu, in view; the games send it away and bring it back.
		GameObject menu = Make("TitleMenu", null, new Vector3(0.3f, 4f, -6f));
		// The menu object gets a TitleScreenScript that points at itself, and title refers to it.
		With<TitleScreenScript>(menu, t => { t.obj_CGC = cgc; t.obj_Menu = menu; });
		TitleScreenScript title = menu.GetComponent<TitleScreenScript>();
		string[] buttons = { "ClassicModepmf_Button", "ClassicMode_Button", "SimonMode_Button", "Scoreboards_Button" };
		for (int i = 0; i < buttons.Length; i++)
		{
			// The buttons go down 1 unit each, from y 1.5 to -1.5 relative to the menu. Their
			// label drops "_Button", so "SimonMode_Button" reads "SimonMode".
			GameObject button = Make(buttons[i], menu, new Vector3(0f, 1.5f - i, 0f));
			Box(button, 2.4f, 0.8f);
			Text(button, buttons[i].Replace("_Button", ""));
			// The first three buttons get TitleScreenScript, and the last two get
			// TitleScreenScriptCS. SimonMode_Button gets both, so one click reaches both scripts.
			if (i < 3)
				With<TitleScreenScript>(button, t => { t.obj_CGC = cgc; t.obj_Menu = menu; });
			if (i >= 2)
				With<TitleScreenScriptCS>(button, t => t.obj_SimonGC = simon);
		}

		// Classic's GUI panel, above the view until a round starts.
		GameObject classicGui = Make("GUI_Classic", null, new Vector3(-1.3f, 12.4f, -7.2f));
		GUIScript timer = ClassicText("text_timer", classicGui, new Vector3(0.3f, 0f, 0f), cgc);
		// The timer text has its own AudioSource to play the 5 and 10 second warnings.
		timer.gameObject.AddComponent<AudioSource>();
		timer.aud_5secTimer = Clip("5secTimer");
		timer.aud_10secTimer = Clip("10secTimer");
		GUIScript score = ClassicText("text_score", classicGui, new Vector3(3.6f, 0f, 0f), cgc);
		GUIScript current = ClassicText("text_current", classicGui, new Vector3(1.6f, 0f, 0f), cgc);
		// The panel's controller reaches the timer, the camera script and Classic's controller.
		GUI_ClassicController classicController = With<GUI_ClassicController>(classicGui, g =>
		{
			g.obj_timer = timer;
			g.obj_camera = cam.GetComponent<CameraScript>();
			g.obj_GameController = cgc;
		});

		// Classic's game-over panel, below the view until a round ends.
		GameObject classicOver = Make("GUI_GameOver_Classic", null, new Vector3(0.23f, -5.6f, -5f));
		classicOver.AddComponent<AudioSource>();
		ClassicGameOverGUIScript over = With<ClassicGameOverGUIScript>(classicOver, g => { g.obj_GameController = cgc; g.obj_TitleMenu = title; g.audio_menuWoosh = Clip("menuWoosh"); });
		// The parent's obj_GameOverGUI points at itself, as each part's does.
		over.obj_GameOverGUI = over;
		ClassicGameOverGUIScript OverPart(string name, Vector3 local, bool button)
		{
			GameObject part = Make(name, classicOver, local);
			// Labels start blank. Buttons show their name without the prefix, such as "Menu", and
			// get a 1.6 by 0.8 box to take clicks.
			Text(part, button ? name.Replace("Classic_GameOver_", "") : "");
			if (button)
				Box(part, 1.6f, 0.8f);
			return With<ClassicGameOverGUIScript>(part, g => { g.obj_GameController = cgc; g.obj_GameOverGUI = over; g.obj_TitleMenu = title; });
		}
		over.obj_GameOverHeader = OverPart("text_header", new Vector3(0f, 0f, 0f), false);
		over.obj_Score = OverPart("text_score_total", new Vector3(0f, -1f, 0f), false);
		over.obj_BestScore = OverPart("text_best", new Vector3(0f, -2f, 0f), false);
		over.obj_Bonus = OverPart("text_bonus", new Vector3(0f, -3f, 0f), false);
		over.obj_totalPopped = OverPart("text_popped", new Vector3(0f, -4f, 0f), false);
		OverPart("Classic_GameOver_Menu", new Vector3(-1f, -5.5f, 0f), true);
		OverPart("Classic_GameOver_Retry", new Vector3(1f, -5.5f, 0f), true);

		// The game-over reasons: one for each mode, each with its needed and popped icons.
		GameOverReasonScript reason = Reason<GameOverReasonScript>((r, needed, popped) =>
		{
			(r.red, r.gre, r.blu, r.yel, r.cya, r.pur) = (Tex("red"), Tex("gre"), Tex("blu"), Tex("yel"), Tex("cya"), Tex("pur"));
			(r.obj_needed, r.obj_popped) = (needed, popped);
		});
		// Simon's reason object is wired the same way, with the GameOverReasonCS type.
		GameOverReasonCS reasonSimon = Reason<GameOverReasonCS>((r, needed, popped) =>
		{
			(r.red, r.gre, r.blu, r.yel, r.cya, r.pur) = (Tex("red"), Tex("gre"), Tex("blu"), Tex("yel"), Tex("cya"), Tex("pur"));
			(r.obj_needed, r.obj_popped) = (needed, popped);
		});

		// Simon's GUI, above the view until a level starts.
		GameObject simonGui = Make("GUI_SimonSays", null, new Vector3(0f, 13.15f, -5f));
		// This parent GUIScriptSimon has no TextMesh. It is what Simon's controller and buttons
		// hold as the GUI controller.
		GUIScriptSimon simonGuiScript = simonGui.AddComponent<GUIScriptSimon>();
		With<GUI_Anim_SimonSays>(simonGui, g => { g.obj_GameController = cgc; g.obj_TitleScreen = title; });
		GUIScriptSimon SimonText(string name, float x)
		{
			GameObject part = Make(name, simonGui, new Vector3(x, 0f, 0f));
			Text(part);
			// Each text child gets its own GUIScriptSimon, for time, current and remaining.
			return part.AddComponent<GUIScriptSimon>();
		}
		GUIScriptSimon simonTime = SimonText("text_time", -1.6f);
		GUIScriptSimon simonCurrent = SimonText("text_current", 0f);
		GUIScriptSimon simonRemaining = SimonText("text_remaining", 1.6f);

		// Simon's game-over panel, below the view until a game ends.
		GameObject simonOver = Make("GUI_GameOver_Simon", null, new Vector3(0.35f, -10f, -5f));
		simonOver.AddComponent<AudioSource>();
		// The parent's name "GUI_GameOver_Simon" is the one that SimonGameOverGUIScript tests to
		// act as parent.
		SimonGameOverGUIScript simonOverScript = simonOver.AddComponent<SimonGameOverGUIScript>();
		With<GUI_GameOver_Simon_Anim>(simonOver, g => { g.obj_TitleScreen = title; g.obj_CGC = cgc; g.aud_menuwhoosh = Clip("menuwhoosh"); });
		// The child names must equal UpdateGUIText's keys, such as "text_Score", or that text
		// stays 0. Each child needs the TextMesh added here.
		SimonGameOverGUIScript SimonOverText(string name, float y)
		{
			GameObject part = Make(name, simonOver, new Vector3(0f, y, 0f));
			Text(part);
			return With<SimonGameOverGUIScript>(part, g => g.obj_GameController = simon);
		}
		simonOverScript.obj_GameController = simon;
		// The five texts are placed from y 6 down to y 2, 1 unit apart.
		simonOverScript.obj_GUIScore = SimonOverText("text_Score", 6f);
		simonOverScript.obj_GUIBest = SimonOverText("text_Best", 5f);
		simonOverScript.obj_GUILvlAch = SimonOverText("text_Level", 4f);
		simonOverScript.obj_GUItPopped = SimonOverText("text_tPopped", 3f);
		simonOverScript.obj_GUITime = SimonOverText("text_Time", 2f);
		void SimonButton(GameObject button)
		{
			// Every Simon button gets a 1.6 by 0.8 box and the same four references.
			Box(button, 1.6f, 0.8f);
			With<GUI_GameOver_Simon_Buttons>(button, g =>
			{
				g.obj_SimonGCntrl = simon;
				g.obj_GOCntrl = simonOverScript;
				g.obj_GUICntrl = simonGuiScript;
				g.obj_TContSimon = simonTut;
			});
		}
		GameObject retry = Make("Simon_GameOver_Retry", simonOver, new Vector3(1f, 1.5f, 0f));
		Text(retry, "Retry");
		SimonButton(retry);
		GameObject simonMenu = Make("Simon_GameOver_Menu", simonOver, new Vector3(-1f, 1.5f, 0f));
		Text(simonMenu, "Menu");
		SimonButton(simonMenu);

		// The ready button, left of the view until a level is ready, with the level text on it.
		GameObject ready = Make("GUI_SimonSays_ReadyButton", null, new Vector3(-6.3f, 4f, -5f));
		ready.AddComponent<Renderer>();
		// The ready button also carries GUI_GameOver_Simon_Buttons. Simon's obj_startTrigger is
		// read from it at the end.
		SimonButton(ready);
		With<Simon_ReadyButton_Anim>(ready, a => { a.tex_waiting = Tex("waiting"); a.tex_kgo = Tex("kgo"); });
		GameObject levelText = Make("GUI_ReadyButton_text", ready, new Vector3(0f, 1f, 0f));
		Text(levelText);
		GUI_ReadyButton_text level = levelText.AddComponent<GUI_ReadyButton_text>();

		// Classic's colour cards and Simon's flash cards.
		string[] colours = { "red", "gre", "blu", "cya", "yel", "pur" };
		Dictionary<string, GameObject> cards = new Dictionary<string, GameObject>();
		Dictionary<string, GameObject> flashCards = new Dictionary<string, GameObject>();
		foreach (string colour in colours)
		{
			// Classic's cards start at the origin. Simon's flash cards start at x -5.7, to the
			// left of the view.
			cards[colour] = Prefab("GUICard_" + colour, Vector3.zero);
			cards[colour].AddComponent<Renderer>();
			cards[colour].AddComponent<GUIFlashCardScript>();
			flashCards[colour] = Prefab("FlashCard_" + colour, new Vector3(-5.7f, 4.5f, -6f));
			flashCards[colour].AddComponent<AudioSource>();
			With<FlashCard_Behaviour_JS>(flashCards[colour], f => (f.audio_woosh1, f.audio_woosh2, f.audio_woosh3, f.audio_woosh4) = (Clip("woosh1"), Clip("woosh2"), Clip("woosh3"), Clip("woosh4")));
		}

		// Tutorial sheets: in front of the cover; the skip and end sheets below the numbered ones.
		GameObject Sheet<T>(string name) where T : Component
		{
			// Names ending in skip or end are small sheets. "C_Tut_skip" sits at y 0.4 and
			// "C_Tut_end" at y 1.4, both 2 by 0.6 at z -6.5. Numbered sheets sit at y 4.5 and z -6
			// with a 4 by 3 trigger.
			bool small = name.EndsWith("skip") || name.EndsWith("end");
			GameObject sheet = Prefab(name, new Vector3(0.3f, small ? (name.EndsWith("skip") ? 0.4f : 1.4f) : 4.5f, small ? -6.5f : -6f));
			Box(sheet, small ? 2f : 4f, small ? 0.6f : 3f, true);
			sheet.AddComponent<T>();
			return sheet;
		}
		// C and S add the mode's prefix, so C("401") builds "C_Tut_401" with
		// TutorialScriptClassic.
		GameObject C(string n) => Sheet<TutorialScriptClassic>("C_Tut_" + n);
		GameObject S(string n) => Sheet<TutorialScriptSimon>("S_Tut_" + n);
		// The hand uses the same TutorialScriptClassic as the sheets. Its Start tells it apart by
		// the name "hand(Clone)".
		GameObject hand = Prefab("hand", new Vector3(0f, 0f, -7f));
		hand.AddComponent<TutorialScriptClassic>();
		(tut.tut1, tut.tut2, tut.tut3, tut.tut4, tut.tut401, tut.tut5, tut.tut6, tut.tut7, tut.tut8) = (C("1"), C("2"), C("3"), C("4"), C("401"), C("5"), C("6"), C("7"), C("8"));
		(tut.tut9, tut.tut10, tut.tut11, tut.tut1101, tut.tut12, tut.tut13, tut.skiptut, tut.endtut) = (C("9"), C("10"), C("11"), C("1101"), C("12"), C("13"), C("skip"), C("end"));
		(tut.hand, tut.aud_select, tut.obj_CGC) = (hand, Clip("select"), cgc);
		(simonTut.tut1, simonTut.tut2, simonTut.tut3, simonTut.tut4, simonTut.tut5, simonTut.tut6, simonTut.tut7, simonTut.tut701) = (S("1"), S("2"), S("3"), S("4"), S("5"), S("6"), S("7"), S("701"));
		(simonTut.tut8, simonTut.tut9, simonTut.tut10, simonTut.tut11, simonTut.tutend, simonTut.tutskip) = (S("8"), S("9"), S("10"), S("11"), S("end"), S("skip"));
		(simonTut.aud_menuSelect, simonTut.obj_SGC) = (Clip("menuSelect"), simon);

		// The controllers' references.
		(cgc.Audio_bounce, cgc.Audio_pop1, cgc.Audio_pop2, cgc.Audio_pop3, cgc.Audio_merge1, cgc.Audio_merge2) = (Clip("bounce"), Clip("pop1"), Clip("pop2"), Clip("pop3"), Clip("merge1"), Clip("merge2"));
		(cgc.Audio_mismatch, cgc.Audio_timeup, cgc.Audio_powerup, cgc.Audio_powerupEnd) = (Clip("mismatch"), Clip("timeup"), Clip("powerup"), Clip("powerupEnd"));
		(cgc.obj_GUIScore, cgc.obj_GUICurrentText, cgc.plusone, cgc.obj_powerupStar) = (score, current, plusone, star);
		(cgc.obj_GUIFlash_red, cgc.obj_GUIFlash_gre, cgc.obj_GUIFlash_blu) = (cards["red"], cards["gre"], cards["blu"]);
		(cgc.obj_GUIFlash_cya, cgc.obj_GUIFlash_yel, cgc.obj_GUIFlash_pur) = (cards["cya"], cards["yel"], cards["pur"]);
		(cgc.obj_GUIClassic, cgc.obj_GUIgameover, cgc.obj_AdMob, cgc.obj_GUITitleScreen, cgc.obj_GOReason) = (classicController, over, ads, title, reason);
		(cgc.BubbleKillCollider, cgc.ScreenCover, cgc.obj_SmokeEmitter, cgc.obj_SGCiface, cgc.obj_TriggerPlane, cgc.obj_TutCtrl) = (killer, cover, smokeScript, iface, plane, tut);
		(simon.FlashCard_red, simon.FlashCard_gre, simon.FlashCard_blu) = (flashCards["red"], flashCards["gre"], flashCards["blu"]);
		(simon.FlashCard_yel, simon.FlashCard_cya, simon.FlashCard_pur) = (flashCards["yel"], flashCards["cya"], flashCards["pur"]);
		(simon.obj_SimonGUIController, simon.obj_SimonGUIcurrent, simon.obj_SimonGUIremaining, simon.obj_GUITimer) = (simonGuiScript, simonCurrent, simonRemaining, simonTime);
		(simon.obj_SimonGOCntrl, simon.obj_startTrigger, simon.obj_triggerPlane, simon.obj_coverScreen) = (simonOverScript, ready.GetComponent<GUI_GameOver_Simon_Buttons>(), plane, cover);
		(simon.obj_AdMob, simon.obj_GameOverReason, simon.BubbleKillCollider, simon.aud_EndLevelDing, simon.aud_lose) = (ads, reasonSimon, killer, Clip("EndLevelDing"), Clip("lose"));
		(simon.obj_GooglePlay, simon.obj_TutCtrlSimon, simon.LevelText) = (social, simonTut, level);
		(iface.obj_ClassicGC, iface.obj_TitleScreen) = (cgc, title);
	}

	/// <summary>A controller object, tagged with its name, with its sound source.</summary>
	static T Controller<T>(string name) where T : Component
	{
		// Each controller is tagged with its own name. That is how the scripts find it, such as
		// TutorialScriptClassic's FindWithTag("TutorialController").
		GameObject go = Make(name, null, Vector3.zero, name);
		go.AddComponent<AudioSource>();
		return go.AddComponent<T>();
	}

	static GUIScript ClassicText(string name, GameObject panel, Vector3 local, Classic_gameControl cgc)
	{
		GameObject go = Make(name, panel, local);
		Text(go);
		// Each Classic text gets a TextMesh and a GUIScript that points at Classic's controller.
		return With<GUIScript>(go, g => g.obj_GameController = cgc);
	}

	/// <summary>A GameOverReason object, off to the right, with its needed and popped icons.</summary>
	static T Reason<T>(Action<T, T, T> wire) where T : Component
	{
		// The reason object sits at x 10, to the right of the view.
		GameObject go = Make("GameOverReason", null, new Vector3(10f, 6f, -5f));
		T[] icons = new T[2];
		string[] names = { "needed", "popped" };
		for (int i = 0; i < 2; i++)
		{
			// The needed icon goes at x -0.8 and the popped icon at 0.8. Each icon has a Renderer
			// and its own T.
			GameObject icon = Make(names[i], go, new Vector3(i == 0 ? -0.8f : 0.8f, 0f, 0f));
			icon.AddComponent<Renderer>();
			icons[i] = icon.AddComponent<T>();
		}
		T reason = go.AddComponent<T>();
		// The wire callback gets the parent first, then the needed and popped icons.
		wire(reason, icons[0], icons[1]);
		return reason;
	}

	/// <summary>A bubble prefab: Rigidbody and collider, its behaviour, and a child with the wobble animation.</summary>
	static GameObject Bubble(string name, string tag, GameObject splash, bool simon)
	{
		// The tag is the colour name, so a plain bubble and its _ss variant share it, as
		// "CyanBubble" does.
		GameObject bubble = Prefab(name, Vector3.zero, tag);
		// Lifted a little less than gravity pulls, the bubbles rise through the LiveTrigger to the top and drift back down
		// over some ten seconds, so that the tutorial's bubbles last from its step 3 to its step 7.
		Rigidbody body = bubble.AddComponent<Rigidbody>();
		body.mass = 0.5f;
		Box(bubble, 0.6f, 0.6f);
		BubbleBehaviour_new behaviour = bubble.AddComponent<BubbleBehaviour_new>();
		behaviour.speed = 4.8f;
		behaviour.splashAnim = splash;
		// Only the _ss variants get BubbleBehaviour_ss as well.
		if (simon)
			bubble.AddComponent<BubbleBehaviour_ss>();
		GameObject armature = Make("Armature", bubble, Vector3.zero);
		// BubbleAnimScript plays its clip through the Animation on this same child.
		armature.AddComponent<Animation>();
		armature.AddComponent<BubbleAnimScript>();
		return bubble;
	}

	// ---- the older title scene ----

	static void TitleScreen()
	{
		GameObject cam = Make("Camera", null, new Vector3(0f, 0f, -10f), "MainCamera");
		// The older scene uses a fixed camera size of 5.
		cam.AddComponent<Camera>().orthographicSize = 5f;
		Make("TitleScreenControl", null, Vector3.zero).AddComponent<TitleScreenControl>();
		GameObject trigger = Prefab("StartGameTrigger", Vector3.zero);
		trigger.AddComponent<StartGameTrigger>();
		GameObject pop = Prefab("audioPop", Vector3.zero);
		pop.AddComponent<AudioSource>();
		pop.AddComponent<killPrefabAnim>().Seconds = 1f;
		GameObject splash = Prefab("splashAnim", Vector3.zero);
		splash.AddComponent<killPrefabAnim>().Seconds = 0.5f;
		for (int i = 0; i < 3; i++)
		{
			// Three menu bubbles, named Menu_Bubble_1 to Menu_Bubble_3, sit at x -1.5, 0 and 1.5,
			// with gravity off. Each points at the shared trigger, pop sound and splash prefabs.
			GameObject bubble = Make("Menu_Bubble_" + (i + 1), null, new Vector3(-1.5f + 1.5f * i, 0f, -0.5f));
			bubble.AddComponent<Rigidbody>().useGravity = false;
			Box(bubble, 1f, 1f);
			bubble.AddComponent<Animation>();
			With<Menu_Bubble>(bubble, m => (m.StartGameTrigger, m.audioPop, m.splashAnim) = (trigger, pop, splash));
		}
	}
}
