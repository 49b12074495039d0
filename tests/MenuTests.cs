/*
 * The title menu, the leaderboards, the older TitleScreen scene, the screen keys, and the
 * scripts that no scene holds, each driven through the start program's commands.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>
/// Every case calls Commands.Start first and ends by requiring Engine.ExceptionCount to be zero, so
/// a script exception anywhere along a scripted run fails the case even when its other checks pass.
/// </summary>
public class MenuTests
{
	/// <summary>
	/// Hands each line to Commands.Run in the order given, so the order of the arguments is the
	/// order of play and each line sees what the earlier ones left behind.
	/// </summary>
	static void Play(params string[] lines)
	{
		foreach (string line in lines)
			Commands.Run(line);
	}

	/// <summary>
	/// The cases read 4 as the menu on screen and 14 as the menu sent away, compared to two decimal
	/// places.
	/// </summary>
	static float MenuY => GameObject.Find("TitleMenu").transform.position.y;

	/// <summary>
	/// Looked up by object name on every access, so it follows whichever SimonController the loaded
	/// scene holds.
	/// </summary>
	static Simon_gameControl Simon => GameObject.Find("SimonController").GetComponent<Simon_gameControl>();

	/// <summary>A wrong colour handed to Simon as a bubble tap hands it (Classic's PopLogic calls SendID).</summary>
	static void PopWrongSimonColour()
	{
		// PopList is a private instance field, so it is read by reflection; the list must hold at
		// least one entry, which is why the callers first click the ready button and wait.
		List<string> sequence = (List<string>)typeof(Simon_gameControl).GetField("PopList", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Simon);
		// Sends GreenBubble when entry 0 is RedBubble and RedBubble otherwise, so the colour sent
		// never equals entry 0.
		GameObject.Find("SimonController").GetComponent<SimonGC_JSinterface>().SendID(sequence[0] == "RedBubble" ? "GreenBubble" : "RedBubble");
	}

	/// <summary>
	/// Counts whole-line matches only, so a line such as "  LEADERBOARD_ID_CLASSIC: 0" must match
	/// with its two leading spaces.
	/// </summary>
	static int Count(string line) => Engine.Log.Count(l => l == line);

	[Fact]
	public void TheTitleMenuLeavesForEachGameAndComesBack()
	{
		Commands.Start(480, 800);
		Assert.Equal(4f, MenuY, 2);
		// ClassicModepmf_Button is shown only while FirstPlay is 0 (see CheckFirstTime below); it
		// sends the menu from 4 to 14 and brings up the tutorial's skip sheet.
		Play("click ClassicModepmf_Button", "wait 1");
		Assert.Equal(14f, MenuY, 2);
		Play("click C_Tut_skip(Clone)", "wait 1");
		// Once the tutorial is skipped, the first-play button is gone from the menu.
		Assert.Null(GameObject.Find("ClassicModepmf_Button"));
		Play("key Menu", "wait 1");
		Assert.Equal(4f, MenuY, 2);
		Play("click ClassicMode_Button", "wait 1");
		Assert.Equal(14f, MenuY, 2);
		// Waiting 65 seconds outlasts the 60-second count the clock runs (59 after one second, 0
		// after sixty), so the Classic game-over menu is up to click.
		Play("wait 65", "click Classic_GameOver_Menu", "wait 1");
		Assert.Equal(4f, MenuY, 2);
		Play("click SimonMode_Button", "wait 1");
		Assert.Equal(14f, MenuY, 2);
		Play("click S_Tut_skip(Clone)", "wait 1", "click GUI_SimonSays_ReadyButton", "wait 2", "key Menu", "wait 1");
		Assert.Equal(4f, MenuY, 2);
		// No skip sheet is clicked on this second visit: the ready button is clicked at once.
		Play("click SimonMode_Button", "wait 1", "click GUI_SimonSays_ReadyButton", "wait 2");
		// The wrong colour ends the round; four seconds later the Simon game-over menu can be
		// clicked.
		PopWrongSimonColour();
		Play("wait 4", "click Simon_GameOver_Menu", "wait 1");
		Assert.Equal(4f, MenuY, 2);
		// Reloading the main scene keeps the first-play button hidden while the regular Classic
		// button stays.
		Play("load ClassicMode_5-3", "wait 0.1");
		Assert.Null(GameObject.Find("ClassicModepmf_Button"));
		Assert.NotNull(GameObject.Find("ClassicMode_Button"));
		Assert.Equal(0, Engine.ExceptionCount);
	}

	[Fact]
	public void TheLeaderboardsListTheGameOverScores()
	{
		Commands.Start(480, 800);
		Play("click Scoreboards_Button");
		// Skip(1) passes over the first log line; the rest must be exactly these four lines, in
		// this order, before any score exists.
		Assert.Equal(new[] { "PlayGamesPlatform activated", "PlayGamesPlatform activated", "Authenticate called, userAuthenticated: True", "[Leaderboards]" }, Engine.Log.Skip(1));
		// Both flags set to 1 keep the tutorials from opening; the scene is loaded afterwards so
		// it reads them.
		PlayerPrefs.SetInt("FirstPlay", 1);
		PlayerPrefs.SetInt("FirstPlaySimon", 1);
		Play("load ClassicMode_5-3", "click ClassicMode_Button", "wait 65");
		// A Classic round with no pops still logs its score of 0.
		Assert.Contains("Score logged: 0", Engine.Log);
		Play("click Classic_GameOver_Menu", "wait 1", "click SimonMode_Button", "wait 1", "click GUI_SimonSays_ReadyButton", "wait 2");
		PopWrongSimonColour();
		Play("wait 4");
		Assert.Contains("Score submitted: " + Simon.score, Engine.Log);
		// Taken before the two further clicks: together they add only one activation, where the
		// first click brought two.
		int activated = Count("PlayGamesPlatform activated");
		Play("click Simon_GameOver_Menu", "wait 1", "click Scoreboards_Button", "click Scoreboards_Button");
		Assert.Equal(activated + 1, Count("PlayGamesPlatform activated"));
		// One listing for each of the three clicks; the two made after both game overs each carry
		// both scores, hence the counts of 2.
		Assert.Equal(3, Count("[Leaderboards]"));
		Assert.Equal(2, Count("  LEADERBOARD_ID_CLASSIC: 0"));
		Assert.Equal(2, Count("  LEADERBOARD_ID_SIMON: " + Simon.score));
		Assert.True(Social.localUser.authenticated);
		Assert.Equal(0, Engine.ExceptionCount);
	}

	[Fact]
	public void TheOlderTitleScreenPopsABubbleAndLoadsTheMainScene()
	{
		Commands.Start(480, 800);
		// Set to 3 beforehand to show that loading TitleScreen puts StartGame back to 0.
		TitleScreenControl.StartGame = 3;
		Play("load TitleScreen", "wait 5");
		Assert.Equal(0, TitleScreenControl.StartGame);
		GameObject bubble = GameObject.Find("Menu_Bubble_1");
		// The bubble's animation has played ArmatureAction_001 at least twice and no other clip.
		Assert.True(bubble.animation.played.Count >= 2 && bubble.animation.played.All(c => c == "ArmatureAction_001"));
		Assert.NotEqual(Vector3.zero, bubble.transform.rotation.eulerAngles);
		// A pointer at screen (5, 5), on no bubble, pops nothing and leaves StartGame at 0.
		Input.mousePosition = new Vector3(5f, 5f, 0f);
		Play("wait 0.1");
		Assert.Equal(0, TitleScreenControl.StartGame);
		// Captured before the hover because the popped bubble is destroyed, yet its splash must
		// appear at this spot.
		Vector3 where = GameObject.Find("Menu_Bubble_2").transform.position;
		Play("hover Menu_Bubble_2");
		Assert.Equal(1, TitleScreenControl.StartGame);
		Assert.Null(GameObject.Find("Menu_Bubble_2"));
		Assert.NotNull(GameObject.Find("StartGameTrigger(Clone)"));
		Assert.NotNull(GameObject.Find("audioPop(Clone)"));
		Assert.Equal(where, GameObject.Find("splashAnim(Clone)").transform.position);
		// The scene change comes between 0.4 and 0.6 seconds after the pop.
		Play("wait 0.4");
		Assert.Equal("TitleScreen", Application.loadedLevelName);
		Play("wait 0.2");
		Assert.Equal("ClassicMode_480x800_newSprites", Application.loadedLevelName);
		Assert.NotNull(GameObject.Find("ClassicMode_Button"));
		Assert.Equal(0, Engine.ExceptionCount);
	}

	[Fact]
	public void EscapeReloadsTheTitleScreenBeforeAPopLoadsOn()
	{
		Commands.Start(480, 800);
		// Escape right after the pop reloads TitleScreen, so the bubble is back, StartGame is 0
		// again, and the pop's load never arrives within the second.
		Play("load TitleScreen", "hover Menu_Bubble_1", "key Escape", "wait 1");
		Assert.Equal("TitleScreen", Application.loadedLevelName);
		Assert.NotNull(GameObject.Find("Menu_Bubble_1"));
		Assert.Equal(0, TitleScreenControl.StartGame);
		Assert.Equal(0, Engine.ExceptionCount);
	}

	[Theory]
	[InlineData(0, "TitleScreen")]
	[InlineData(2, "ClassicMode_480x800_medium")]
	[InlineData(3, "ClassicMode_480x800_hard")]
	public void StartGameTriggerLoadsTheModeStartGameNames(int mode, string scene)
	{
		Commands.Start(480, 800);
		// TitleScreen must already be up before StartGame is set, since loading it resets
		// StartGame to 0.
		Play("load TitleScreen", "wait 0.02");
		TitleScreenControl.StartGame = mode;
		// A bare trigger object chooses its scene from StartGame alone: 0 reloads TitleScreen, 2
		// and 3 load the medium and hard scenes, and 1 (seen above) loads
		// ClassicMode_480x800_newSprites.
		new GameObject("trigger").AddComponent<StartGameTrigger>();
		Play("wait 1");
		Assert.Equal(scene, Application.loadedLevelName);
		Assert.Equal(0, Engine.ExceptionCount);
	}

	[Theory]
	[InlineData(640, 960, "0.67", 4f)]
	[InlineData(768, 1024, "0.75", 3.6f)]
	[InlineData(480, 800, "0.60", 4.6f)]
	[InlineData(620, 1000, "0.62", 4.3f)]
	[InlineData(1080, 1920, "0.56", 4.9f)]
	[InlineData(700, 1000, "0.70", 1f)]
	public void TheScreenKeysShowTheSizesAndFitTheCamera(int width, int height, string ratio, float size)
	{
		Commands.Start(width, height);
		GameObject start = GameObject.FindWithTag("StartObject");
		// Cleared so the check below sees only what key c writes.
		start.guiText.text = "";
		Play("key c");
		// For 480x800 the text is "w: 480", "h: 800", "raw: 0.6" (the float's own formatting) and
		// "a/r: 0.60", one per line.
		Assert.Equal("w: " + width + "\nh: " + height + "\nraw: " + (width / (float)height) + "\na/r: " + ratio, start.guiText.text);
		Assert.False(start.guiText.enabled);
		// Forced to 1 first, so the 700x1000 row, which expects 1, shows key o leaving the size
		// unchanged for that ratio.
		Camera.main.orthographicSize = 1f;
		Play("key o", "wait 0.1");
		Assert.Equal(size, Camera.main.orthographicSize);
		// The ScreenSize text shows the ratio except in the rows sized 4.9 and 1, where it stays
		// empty.
		Assert.Equal(size == 4.9f || size == 1f ? "" : ratio, GameObject.Find("ScreenSize Text").guiText.text);
		Assert.False(Commands.Ended);
		Play("key Escape");
		Assert.True(Commands.Ended);
		Assert.Equal(0, Engine.ExceptionCount);
	}

	[Theory]
	[InlineData("fromclassic", 14f, 4f)]
	[InlineData("endmem", 14f, 4f)]
	[InlineData("away", 4f, 14f)]
	[InlineData("resetpos", 4f, 4f)]
	public void MoveMenuShowsSendsAwayOrLeavesTheMenu(string mode, float from, float to)
	{
		Commands.Start(480, 800);
		GameObject menu = GameObject.Find("TitleMenu");
		// The menu starts at the row's height with x 0.3 and z -6; the coroutine is started
		// directly on its script, and half a second later the height must be the row's target:
		// fromclassic and endmem bring it from 14 to 4, away sends it from 4 to 14, and resetpos
		// leaves it at 4.
		menu.transform.position = new Vector3(0.3f, from, -6f);
		TitleScreenScript title = menu.GetComponent<TitleScreenScript>();
		title.StartCoroutine(title.MoveMenu(mode));
		Play("wait 0.5");
		Assert.Equal(to, MenuY, 2);
		Assert.Equal(0, Engine.ExceptionCount);
	}

	[Theory]
	[InlineData(0, true)]
	[InlineData(1, false)]
	public void CheckFirstTimeHidesTheFirstPlayButtonOnceFirstPlayIsDone(int firstPlay, bool shown)
	{
		Commands.Start(480, 800);
		PlayerPrefs.SetInt("FirstPlay", firstPlay);
		TitleScreenScript title = GameObject.Find("TitleMenu").GetComponent<TitleScreenScript>();
		// Calling it twice shows that a repeat call gives the same outcome as one.
		title.CheckFirstTime();
		title.CheckFirstTime();
		Assert.Equal(shown, GameObject.Find("ClassicModepmf_Button") != null);
		Assert.Equal(0, Engine.ExceptionCount);
	}

	[Theory]
	[InlineData(0, true)]
	[InlineData(10, false)]
	public void AClassicScoreIsReportedOnlyWhenItReachesTheBest(int best, bool reported)
	{
		Commands.Start(480, 800);
		PlayerPrefs.SetInt("FirstPlay", 1);
		// HighScore2 is the stored Classic best; a round scoring 0 reaches a best of 0 but not 10,
		// and only a reached best is both logged and listed on the leaderboard.
		PlayerPrefs.SetInt("HighScore2", best);
		Play("load ClassicMode_5-3", "click ClassicMode_Button", "wait 65", "click Classic_GameOver_Menu", "wait 1", "click Scoreboards_Button");
		Assert.Equal(reported, Engine.Log.Contains("Score logged: 0"));
		Assert.Equal(reported, Engine.Log.Contains("  LEADERBOARD_ID_CLASSIC: 0"));
		Assert.Equal(0, Engine.ExceptionCount);
	}

	/// <summary>A script on an object of its own, with the GUIText the GUI scripts draw on.</summary>
	static T Own<T>(string name) where T : Component
	{
		// The GUIText is added before the script, so it is already on the object when the script's
		// start-up runs.
		GameObject go = new GameObject(name);
		go.AddComponent<GUIText>();
		return go.AddComponent<T>();
	}

	[Fact]
	public void TheScriptsNoSceneHoldsEachDoTheirWorkOnAnObjectOfTheirOwn()
	{
		Commands.Start(480, 800);
		PlayerPrefs.SetInt("FirstPlay", 1);
		Play("load ClassicMode_5-3", "click ClassicMode_Button");
		Classic_gameControl cgc = GameObject.FindWithTag("GameController").GetComponent<Classic_gameControl>();

		// RotateTest: turns toward the pointer, and a click spawns gre at the spawn point, turned as it is.
		RotateTest turret = Own<RotateTest>("turret");
		// A click at SmokeEmitter both turns the turret and fires it.
		turret.gre = Engine.Prefab("gre");
		turret.greSpawnPoint = new GameObject("spawnpoint");
		turret.greSpawnPoint.transform.position = new Vector3(1f, 2f, 0f);
		Play("click SmokeEmitter");
		// The expected pointer is the world point at x 0.3 sent to the screen and back through the
		// main camera.
		Vector3 pointer = Camera.main.ScreenToWorldPoint(Camera.main.WorldToScreenPoint(new Vector3(0.3f, 0f, 0f)));
		float toward = Mathf.Rad2Deg * (float)System.Math.Atan2(pointer.y, pointer.x);
		// The angle wraps into 0 to 360: a pointer angle of 90 gives (540 - 90) % 360 = 90, and 0
		// gives 180.
		Assert.Equal((540f - toward) % 360f, turret.transform.eulerAngles.z, 2);
		GameObject shot = GameObject.Find("gre(Clone)");
		Assert.Equal(new Vector3(1f, 2f, 0f), shot.transform.position);
		Assert.Equal(turret.transform.eulerAngles, shot.transform.eulerAngles);

		// CGC_Code: s spawns a multiplier star (3, then 5, the old star gone), n an extra-time star; m and i log.
		CGC_Code code = Own<CGC_Code>("cgc code");
		code.obj_powerupStar = cgc.obj_powerupStar;
		// The first m logs a multiplier of 1 before any star exists; the second, after one s, logs
		// 3.
		Play("wait 0.02", "key m", "key s", "wait 0.2", "key m", "key s", "key n", "wait 0.2", "key i");
		Assert.Equal(new[] { "Multiplier: 1", "Multiplier: 3" }, Engine.Log.Where(l => l.StartsWith("Multiplier")));
		Assert.Contains("Obj_Star1: multiplierSpriteNEW(Clone) (UnityEngine.GameObject)", Engine.Log);
		// Only text_multiplier objects with a parent are counted, so loose label objects are left
		// out.
		List<string> stars = Engine.Active().Where(g => g.name == "text_multiplier" && g.transform.parent != null).Select(g => g.GetComponent<TextMesh>().text).ToList();
		// Sorted so the order in which the stars were built does not matter; the first star's
		// "Score x3" is gone.
		Assert.Equal(new[] { "Score x5", "Time +5" }, stars.OrderBy(t => t));
		Assert.Equal(5, code.obj_Star1.GetComponent<PowerUpBehaviourScriptNEW>().multiplier);

		// PowerUpBehaviourScript: its text, then up to its place, then off and gone.
		PowerUpBehaviourScript[] powerUps = new PowerUpBehaviourScript[2];
		foreach (string ability in new[] { "scoremultiply", "addtime" })
		{
			// Index 0 holds scoremultiply and index 1 addtime; obj_text is a second
			// PowerUpBehaviourScript whose TextMesh is added after it.
			PowerUpBehaviourScript p = powerUps[ability == "addtime" ? 1 : 0] = Own<PowerUpBehaviourScript>("multiplierSprite(Clone)");
			p.ability = ability;
			p.obj_text = Own<PowerUpBehaviourScript>("text_multiplier");
			p.obj_text.gameObject.AddComponent<TextMesh>();
		}
		Play("wait 0.5");
		// A script given no multiplier shows x1.
		Assert.Equal("Score x1", powerUps[0].obj_text.GetComponent<TextMesh>().text);
		Assert.Equal("Time +5", powerUps[1].obj_text.GetComponent<TextMesh>().text);
		Assert.Equal(new Vector3(1.8f, 4f, -2f), powerUps[0].transform.position);
		Assert.Equal(new Vector3(1.8f, 3f, -2f), powerUps[1].transform.position);
		// The addtime script is destroyed within 1.5 seconds and the scoremultiply one within 8.5.
		Play("wait 1");
		Assert.True(powerUps[1] == null);
		Play("wait 7");
		Assert.True(powerUps[0] == null);

		// The GUIText scripts show what they were last given.
		GUI_scoreScript score = Own<GUI_scoreScript>("score");
		GUI_CurrentBubble current = Own<GUI_CurrentBubble>("current");
		GUI_nextNextBubble next = Own<GUI_nextNextBubble>("next");
		score.SendMessage("UpdateScore", 7);
		score.SendMessage("UpdateScore", 12);
		current.SendMessage("triggerUpdate", "RedBubble");
		next.SendMessage("triggerUpdate", "CyanBubble");
		next.SendMessage("triggerUpdate", "BlueBubble");
		// Each script shows only the last value it was sent, read after one 0.02 step.
		Play("wait 0.02");
		Assert.Equal(new[] { "12", "RedBubble", "BlueBubble" }, new[] { score.guiText.text, current.guiText.text, next.guiText.text });

		// GUI_ScoreFloatUp rises 0.2 a second and goes at 0.155; the other two go after their time.
		GUI_ScoreFloatUp floatUp = Own<GUI_ScoreFloatUp>("float up");
		GUI_ScoreFloatUp_onObject onObject = Own<GUI_ScoreFloatUp_onObject>("float on object");
		killPrefabAnim kill = Own<killPrefabAnim>("kill");
		kill.Seconds = 0.3f;
		Play("wait 0.5");
		// At 0.2 a second, half a second lifts it to 0.1; it passes 0.155 at about 0.775 seconds,
		// so by 0.9 it is gone.
		Assert.Equal(0.1f, floatUp.transform.position.y, 2);
		Assert.True(kill == null);
		Play("wait 0.4");
		Assert.True(floatUp == null);
		Assert.False(onObject == null);
		Play("wait 0.2");
		Assert.True(onObject == null);

		// GUI_clockScript: paused until told, then counts down and ends the round at zero.
		GUI_clockScript clock = Own<GUI_clockScript>("clock");
		clock.obj_GameController = cgc;
		Play("wait 0.1");
		Assert.Equal("", clock.guiText.text);
		// The scene's own timer is paused so that only this clock runs the round down.
		GameObject.Find("text_timer").GetComponent<GUIScript>().PauseTimer("pause");
		clock.PauseTimer("unpause");
		Play("wait 1");
		// One second after unpausing the clock shows 59; 59.5 seconds later it shows 0 and the
		// round has ended.
		Assert.Equal("59", clock.guiText.text);
		Assert.False(cgc.status_endGame);
		Play("wait 59.5");
		Assert.Equal("0", clock.guiText.text);
		Assert.True(cgc.status_endGame);
		Assert.Equal("timeup", cgc.EndGameReason);

		// GUI_Simon_ReadyButton.StartTrigger starts a Simon level.
		GUI_Simon_ReadyButton ready = Own<GUI_Simon_ReadyButton>("ready");
		ready.obj_GameController = Simon;
		ready.StartTrigger();
		Play("wait 0.6");
		Assert.True(Simon.gameIsLive);
		// A card named FlashCard_ is up within 0.6 seconds of StartTrigger.
		Assert.NotNull(Engine.Active().FirstOrDefault(g => g.name.StartsWith("FlashCard_")));
		Assert.Equal(0, Engine.ExceptionCount);
	}
}
