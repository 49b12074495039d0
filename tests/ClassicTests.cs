/*
 * Classic mode, played from the title menu: a round, game over by mismatch and by time, quitting,
 * the bubbles' rules, the star power-ups and the tutorial; then the rules they rest on.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ClassicTests
{
	/// <summary>
	/// Looked up on every use rather than held, because each test starts a fresh scene and an
	/// instance from an earlier one would be stale.
	/// </summary>
	static Classic_gameControl G => GameObject.FindWithTag("GameController").GetComponent<Classic_gameControl>();
	static TutorialController Tut => GameObject.FindWithTag("TutorialController").GetComponent<TutorialController>();

	static void Run(params string[] lines)
	{
		foreach (string line in lines)
			Commands.Run(line);
	}

	static string Text(string name) => GameObject.Find(name).GetComponent<TextMesh>().text;

	/// <summary>
	/// Counts active objects by tag; the bubble tags also serve as the targets of tap commands.
	/// </summary>
	static int Count(string tag) => Engine.Active().Count(o => o.tag == tag);

	/// <summary>
	/// Clip names in the order the object's audio played them, so Last() is the most recent sound.
	/// </summary>
	static string[] Clips(GameObject go) => go.audio.played.Select(c => c.name).ToArray();

	/// <summary>A fresh start with the tutorial done, a seeded round begun from the title menu.</summary>
	static void Round(int seed)
	{
		Commands.Start(480, 800);
		// With FirstPlay already 1 the tutorial is skipped; the tutorial tests leave it unset.
		PlayerPrefs.SetInt("FirstPlay", 1);
		Run("load ClassicMode_5-3");
		// Seeding after the load and just before the click keeps the round's own draws fixed, so
		// seed 1 always starts with green required.
		Random.InitState(seed);
		Run("click ClassicMode_Button", "wait 0.5");
	}

	/// <summary>A bubble of the prefab named, placed live at x, y, at rest and hovering; its Start has run.</summary>
	static BubbleBehaviour_new Bubble(string prefab, float x, float y)
	{
		TriggerPlaneSScontrol plane = GameObject.FindWithTag("touchTriggerPlane").GetComponent<TriggerPlaneSScontrol>();
		GameObject source = prefab == "Red" ? plane.RedBubble : prefab == "Green" ? plane.GreenBubble : plane.BlueBubble;
		GameObject go = (GameObject)Object.Instantiate(source, new Vector3(x, y, 0f), Quaternion.identity);
		// The short wait lets the new bubble's Start run first, so Start cannot overwrite the
		// fields set below.
		Run("wait 0.02");
		BubbleBehaviour_new b = go.GetComponent<BubbleBehaviour_new>();
		b.liveActive = true;
		go.rigidbody.velocity = Vector3.zero;
		// 9.81 is the magnitude of Physics.gravity, so speed equals the bubble's weight; the
		// summary above relies on this to make it hover.
		b.speed = 9.81f * go.rigidbody.mass;
		return b;
	}

	[Fact]
	public void AClassicRoundStartsFromTheMenuAndPopsTheRequiredColour()
	{
		Round(1);
		Assert.Equal(1, G.gameMode);
		Assert.Equal(14f, GameObject.Find("TitleMenu").transform.position.y, 1);
		Assert.Equal(7.4f, GameObject.Find("GUI_Classic").transform.position.y, 1);
		Assert.Equal("0", Text("text_score"));
		Assert.Equal("60", Text("text_timer"));
		Assert.Equal("GreenBubble", G.REQBUBBLE);
		Assert.Equal("G", G.obj_GUICurrentText.GetComponent<TextMesh>().text);
		Assert.Equal(2, Engine.Active().Count(o => o.name.StartsWith("GUICard_")));
		// Two taps 0.3 s apart leave three bubbles on the board.
		Run("tap TriggerPlane", "wait 0.3", "tap TriggerPlane", "wait 0.1");
		Assert.Equal(3, Count("RedBubble") + Count("GreenBubble") + Count("BlueBubble"));
		// Popping the required green is worth 2, shown as "+2", and the required colour then moves
		// on to red.
		Run("tap GreenBubble", "wait 0.1");
		Assert.Equal(2, G.Score);
		Assert.Equal("2", Text("text_score"));
		Assert.Equal("+2", Text("plusone(Clone)"));
		Assert.NotNull(GameObject.Find("splashAnim(Clone)"));
		Assert.StartsWith("pop", Clips(G.gameObject).Last());
		Assert.Equal(0, Count("GreenBubble"));
		Assert.Equal("RedBubble", G.REQBUBBLE);
		Assert.Equal("R", G.obj_GUICurrentText.GetComponent<TextMesh>().text);
		Assert.Equal(0, Engine.ExceptionCount);
	}

	[Fact]
	public void AMismatchEndsTheRoundWithTheGameOverPanelThenRetryAndMenu()
	{
		Round(1);
		Run("tap TriggerPlane", "wait 0.3");
		(G.Score, G.totalPopsInRound, G.Bonus) = (10, 7, 4);
		// Red while green is required is a mismatch. With score 10, 7 pops and bonus 4 set just
		// above, the final score is 72. It is saved as HighScore2 and reported to the classic
		// board.
		Run("tap RedBubble");
		Assert.Contains("mismatch", Clips(G.gameObject));
		GameOverReasonScript reason = G.obj_GOReason;
		Assert.Equal(new Vector3(0.3f, 6f, -5f), reason.transform.position);
		Assert.Equal("gre", reason.obj_needed.renderer.material.mainTexture.name);
		Assert.Equal("red", reason.obj_popped.renderer.material.mainTexture.name);
		Assert.Equal(72, G.Score);
		Assert.Equal(72, PlayerPrefs.GetInt("HighScore2"));
		Social.ShowLeaderboardUI();
		Assert.Contains("  LEADERBOARD_ID_CLASSIC: 72", Engine.Log);
		// The game-over panel needs about 4.5 s to slide up to y 7.
		Run("wait 4.5");
		Assert.Equal(7f, GameObject.Find("GUI_GameOver_Classic").transform.position.y, 1);
		Assert.Equal(new[] { "Game Over!", "72", "72", "4", "7" }, new[] { "text_header", "text_score_total", "text_best", "text_bonus", "text_popped" }.Select(Text));
		Run("click Classic_GameOver_Retry", "wait 0.5");
		Assert.Equal(1, G.gameMode);
		Assert.Equal(0, G.Score);
		Assert.Equal(-5.6f, GameObject.Find("GUI_GameOver_Classic").transform.position.y, 1);
		// Any colour but the required one ends the retry round at score 0. The best stays 72, and
		// only the 72 was logged, so a zero score is not logged.
		Run("tap TriggerPlane", "wait 0.3", "tap " + new[] { "RedBubble", "GreenBubble", "BlueBubble" }.First(t => t != G.REQBUBBLE), "wait 4.5");
		Assert.Equal(new[] { "Game Over!", "0", "72" }, new[] { "text_header", "text_score_total", "text_best" }.Select(Text));
		Assert.Single(Engine.Log, "Score logged: 72");
		Assert.DoesNotContain("Score logged: 0", Engine.Log);
		Run("click Classic_GameOver_Menu", "wait 0.5");
		Assert.Equal(0, G.gameMode);
		Assert.Equal(4f, GameObject.Find("TitleMenu").transform.position.y, 1);
		Assert.Equal(0, Engine.ExceptionCount);
	}

	[Fact]
	public void LeftAloneTheTimerAlertsThenTheRoundEndsAsTimeIsUp()
	{
		Round(1);
		GameObject timer = GameObject.Find("text_timer");
		// After 50 of the 60 seconds the timer reads 10 and turns orange. At 5 it turns red, and
		// each threshold has its own clip.
		Run("wait 50");
		Assert.Equal("10", Text("text_timer"));
		Assert.Equal(new Color(0.9f, 0.5f, 0.23f, 1f), timer.GetComponent<TextMesh>().color);
		Run("wait 5");
		Assert.Equal("5", Text("text_timer"));
		Assert.Equal(Color.red, timer.GetComponent<TextMesh>().color);
		Assert.Equal(new[] { "10secTimer", "5secTimer" }, Clips(timer).Distinct());
		(G.Score, G.totalPopsInRound, G.Bonus) = (5, 3, 5);
		// When the time runs out, the values set just above give a final score of 30 and game mode
		// 5.
		Run("wait 5");
		Assert.Equal(5, G.gameMode);
		Assert.Equal(30, G.Score);
		Assert.Equal("timeup", Clips(G.gameObject).Last());
		Run("wait 4.5");
		Assert.Equal("Time Is Up!", Text("text_header"));
		Assert.Equal(7f, GameObject.Find("GUI_GameOver_Classic").transform.position.y, 1);
		Assert.Equal(0, Engine.ExceptionCount);
	}

	[Fact]
	public void TheMenuKeyQuitsTheRoundToTheTitleMenu()
	{
		Round(1);
		// The Menu key during a round returns to the title menu, moves the classic GUI off to y
		// 12.4 and removes every clone except the BubbleKill ones.
		Run("tap TriggerPlane", "wait 0.3", "key Menu", "wait 0.5");
		Assert.Equal(0, G.gameMode);
		Assert.Equal(4f, GameObject.Find("TitleMenu").transform.position.y, 1);
		Assert.Equal(12.4f, GameObject.Find("GUI_Classic").transform.position.y, 1);
		Assert.DoesNotContain(Engine.Active(), o => o.name.Contains("(Clone)") && !o.name.StartsWith("BubbleKill"));
		Assert.Equal(0, Engine.ExceptionCount);
	}

	[Fact]
	public void BubblesGoLiveThroughTheLiveTriggerAndAreScoredOnTheWayBack()
	{
		Round(1);
		// By 1.5 s every launched bubble has passed the live trigger.
		Run("tap TriggerPlane", "wait 1.5");
		Assert.All(Engine.Active().Select(o => o.GetComponent<BubbleBehaviour_new>()).Where(b => b != null), b => Assert.True(b.liveActive));
		// Twelve seconds later the bubbles have come back down, each scored on the way, for 6 in
		// all, and none remain.
		Run("wait 12");
		Assert.Equal(6, G.Score);
		Assert.Equal(0, Count("RedBubble") + Count("GreenBubble") + Count("BlueBubble"));
		Assert.Equal(0, Engine.ExceptionCount);
	}

	[Theory]
	[InlineData(9, "scoremultiply")]
	[InlineData(19, "addtime")]
	public void TappingAStarScoresABonusAndSpawnsItsPowerUp(int seed, string ability)
	{
		Round(seed);
		// Seed 9 yields a score-multiplier star and seed 19 an add-time star, each present by 0.6
		// s.
		Run("tap TriggerPlane", "wait 0.6");
		Assert.Equal(ability, GameObject.FindWithTag("StarBubble").GetComponent<BubbleBehaviour_new>().powerUp);
		Run("tap StarBubble", "wait 0.5");
		Assert.Equal(1, G.Bonus);
		// A star tap counts one bonus and 2 points, whatever its power-up.
		Assert.Equal(2, G.Score);
		Assert.Contains("powerup", Clips(G.gameObject));
		Assert.Equal(GameObject.Find("multiplierSpriteNEW(Clone)").transform.position + new Vector3(0f, -0.4f, 0f), GameObject.Find("text_multiplier").transform.position);
		if (ability == "scoremultiply")
		{
			Assert.Equal("Score x3", Text("text_multiplier"));
			Assert.Equal(3, G.scoreMultiplier);
			// Under the x3 multiplier a required pop is worth 6 instead of 2, so 2 + 6 = 8.
			Run("tap " + G.REQBUBBLE, "wait 0.1");
			Assert.Equal(8, G.Score);
			Assert.Equal("+6", Text("plusone(Clone)"));
			// The multiplier wears off within 7 s.
			Run("wait 7");
			Assert.Equal(1, G.scoreMultiplier);
		}
		else
		{
			Assert.Equal("Time +5", Text("text_multiplier"));
			// The add-time star shows "Time +5", and the timer then reads 64.
			Assert.Equal("64", Text("text_timer"));
		}
		Assert.Equal(0, Engine.ExceptionCount);
	}

	[Fact]
	public void AStarLeftAlonePopsAfterThreeSeconds()
	{
		Round(9);
		// At 2.8 s the star is still there; by 3.1 s it has popped by itself and counted no bonus.
		Run("tap TriggerPlane", "wait 2.8");
		Assert.Equal(1, Count("StarBubble"));
		Run("wait 0.3");
		Assert.Equal(0, Count("StarBubble"));
		Assert.Equal(0, G.Bonus);
		Assert.Equal(0, Engine.ExceptionCount);
	}

	[Fact]
	public void TheTutorialRunsSheetBySheetToARound()
	{
		Commands.Start(480, 800);
		// FirstPlay is not set here, so clicking Classic opens the tutorial in game mode 6 instead
		// of a round.
		Random.InitState(3);
		Run("click ClassicMode_Button", "wait 1");
		Assert.Equal(6, G.gameMode);
		Assert.NotNull(GameObject.Find("C_Tut_1(Clone)"));
		Assert.NotNull(GameObject.Find("C_Tut_skip(Clone)"));
		// Before the first sheet is dismissed, a tap launches nothing.
		Run("tap TriggerPlane", "wait 0.1");
		Assert.Equal(0, Count("RedBubble"));
		Run("click C_Tut_1(Clone)", "wait 0.6", "click C_Tut_2(Clone)", "wait 0.6", "click C_Tut_3(Clone)", "tap TriggerPlane", "wait 1.6");
		Assert.Equal(4, Tut.tutStep);
		Assert.NotNull(GameObject.Find("hand(Clone)"));
		// Tapping the wrong colour in the tutorial neither ends the game nor advances the step.
		Run("click C_Tut_4(Clone)", "tap " + new[] { "RedBubble", "GreenBubble", "BlueBubble" }.First(t => t != G.REQBUBBLE), "wait 0.1");
		Assert.Equal(4, Tut.tutStep);
		Assert.Equal(6, G.gameMode);
		Run("tap " + G.REQBUBBLE, "wait 0.9", "click C_Tut_401(Clone)", "wait 0.6");
		Assert.Equal(5, Tut.tutStep);
		Assert.NotNull(GameObject.Find("hand(Clone)"));
		// The drag targets the first bubble found, by its tag.
		Run("click C_Tut_5(Clone)", "wait 0.6", "click C_Tut_6(Clone)", "drag " + Engine.Active().First(o => o.GetComponent<BubbleBehaviour_new>() != null).tag, "wait 0.9");
		Assert.Equal(7, Tut.tutStep);
		Run("click C_Tut_7(Clone)", "wait 6");
		Assert.Equal(8, Tut.tutStep);
		Run("click C_Tut_8(Clone)", "wait 0.6", "click C_Tut_9(Clone)", "wait 0.6", "click C_Tut_10(Clone)", "wait 0.6", "click C_Tut_11(Clone)", "wait 0.6");
		Assert.Equal(1101, Tut.tutStep);
		Run("click C_Tut_1101(Clone)");
		// Two mixed bubbles made in one step bring a single step-12 sheet.
		BubbleBehaviour_new[] pairs = { Bubble("Red", -2f, 5f), Bubble("Green", -1f, 7f), Bubble("Blue", 1f, 5f), Bubble("Green", 2f, 7f) };
		(pairs[1].transform.position, pairs[3].transform.position) = (new Vector3(-1.7f, 5f, 0f), new Vector3(1.3f, 5f, 0f));
		// Each pair is placed 0.3 apart in x after its Start has run, so both pairs touch within
		// the same step.
		Run("wait 0.6");
		Assert.Equal(12, Tut.tutStep);
		Assert.Single(Engine.Active(), o => o.name == "C_Tut_12(Clone)");
		Run("click C_Tut_12(Clone)", "wait 0.6", "click C_Tut_end(Clone)", "wait 0.5");
		Assert.Equal(1, G.gameMode);
		// Finishing the tutorial keeps FirstPlay at 1 and removes the ClassicModepmf_Button and
		// every tutorial sheet.
		Assert.Equal(1, PlayerPrefs.GetInt("FirstPlay"));
		Assert.Null(GameObject.Find("ClassicModepmf_Button"));
		Assert.DoesNotContain(Engine.Active(), o => o.name.StartsWith("C_Tut_"));
		Assert.Equal(0, Engine.ExceptionCount);
	}

	[Fact]
	public void BubblesLaunchedInPlayKnockTogetherAndMerge()
	{
		Round(1);
		// Bubbles are launched up to 15 times, 0.7 s apart, until some pair has merged into a
		// mixed colour.
		for (int i = 0; i < 15 && Count("CyanBubble") + Count("YellowBubble") + Count("PurpleBubble") == 0; i++)
			Run("tap TriggerPlane", "wait 0.7");
		Assert.True(Count("CyanBubble") + Count("YellowBubble") + Count("PurpleBubble") > 0);
		Assert.Equal(0, Engine.ExceptionCount);
	}

	[Theory]
	[InlineData("Red", "Blue", "PurpleBubble")]
	[InlineData("Red", "Green", "YellowBubble")]
	[InlineData("Blue", "Green", "CyanBubble")]
	public void LiveBubblesThatMeetMergeIntoTheirMix(string a, string b, string mix)
	{
		Round(1);
		BubbleBehaviour_new first = Bubble(a, -1f, 5f), second = Bubble(b, 1.5f, 5f);
		// Moving the second bubble to x -0.7 puts it 0.3 from the first, so they overlap at once.
		second.transform.position = new Vector3(-0.7f, 5f, 0f);
		Run("wait 0.04");
		// Both source bubbles are gone, replaced by one bubble of their mix, with 1 point and one
		// merge clip.
		Assert.True(first == null && second == null);
		Assert.Equal(1, Count(mix));
		Assert.Equal(1, G.Score);
		Assert.Single(Clips(G.gameObject), c => c.StartsWith("merge"));
		Assert.Equal(0, Engine.ExceptionCount);
	}

	[Fact]
	public void WallsBounceStickAndRemoveBubbles()
	{
		Round(1);
		BubbleBehaviour_new top = Bubble("Red", -1f, 8f), left = Bubble("Green", -2f, 5f), right = Bubble("Blue", 2.5f, 5f);
		BubbleBehaviour_new below = Bubble("Green", 0.3f, -0.6f), outside = Bubble("Blue", -3.5f, 5f);
		(top.rigidbody.velocity, below.transform.position) = (new Vector3(0f, 2f, 0f), new Vector3(0.3f, -1f, 0f));
		(left.rigidbody.velocity, right.rigidbody.velocity, right.Sticky) = (new Vector3(-2f, 0f, 0f), new Vector3(2f, 0f, 0f), true);
		Run("wait 0.3");
		Assert.True(top.Sticky);
		// The left bubble bounces back to positive x, while the sticky one stops dead.
		Assert.True(left.rigidbody.velocity.x > 0f && right.rigidbody.velocity.x == 0f);
		Assert.True(below == null);
		BubbleBehaviour_new touching = Bubble("Red", -1f, 6f);
		// A bubble placed 0.5 under the stuck one touches it and sticks as well.
		touching.transform.position = top.transform.position - new Vector3(0f, 0.5f, 0f);
		Run("wait 0.04");
		Assert.True(touching.Sticky);
		Run("wait 5");
		// The bubble started at x -3.5 is gone within 5 s.
		Assert.True(outside == null);
		Assert.Equal(0, Engine.ExceptionCount);
	}

	[Fact]
	public void TheSkipSheetEndsTheTutorialIntoARound()
	{
		Commands.Start(480, 800);
		Run("click ClassicMode_Button", "wait 1", "click C_Tut_1(Clone)", "click C_Tut_skip(Clone)", "wait 0.6");
		Assert.Equal(1, G.gameMode);
		Assert.Equal(1, PlayerPrefs.GetInt("FirstPlay"));
		Assert.Null(GameObject.Find("ClassicModepmf_Button"));
		Assert.DoesNotContain(Engine.Active(), o => o.name.StartsWith("C_Tut_"));
		// Skipping the tutorial also moves the cover screen aside to x -10.
		Assert.Equal(-10f, GameObject.Find("CoverScreen").transform.position.x);
		Run("tap TriggerPlane", "wait 0.1");
		// The first tap after skipping launches three bubbles, as in a normal round.
		Assert.Equal(3, Engine.Active().Count(o => o.GetComponent<BubbleBehaviour_new>() != null));
		Assert.Equal(0, Engine.ExceptionCount);
	}

	[Fact]
	public void ABubbleCrossingTheBoardsTriggersCanStillBeTapped()
	{
		Round(1);
		// Bubbles at y 3 and y 0.8 lie across the board's triggers, yet a tap still pops each one
		// for 2 points.
		Bubble("Green", 0.3f, 3f);
		Run("tap GreenBubble", "wait 0.1");
		Assert.Equal(2, G.Score);
		Bubble("Red", -1f, 0.8f);
		Run("tap RedBubble", "wait 0.1");
		Assert.Equal(4, G.Score);
		Assert.Equal(0, Engine.ExceptionCount);
	}
}
