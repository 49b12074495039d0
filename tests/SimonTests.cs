/*
 * Simon Says from the title menu: a round won and the next level, game over, quitting with the
 * Menu key, and Simon's tutorial; then the rules these rest on (the score, the best score, where
 * the skip sheet is offered, the Menu key outside play).
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class SimonTests
{
	/// <summary>
	/// Maps the three letters after "FlashCard_" in a card's name to a bubble tag: Substring(10, 3)
	/// of "FlashCard_red" is "red".
	/// </summary>
	static readonly Dictionary<string, string> Tags = new Dictionary<string, string>
	{
		{ "red", "RedBubble" }, { "gre", "GreenBubble" }, { "blu", "BlueBubble" }, { "cya", "CyanBubble" }, { "yel", "YellowBubble" }, { "pur", "PurpleBubble" },
	};

	/// <summary>
	/// Found by tag, where MenuTests finds it by object name.
	/// </summary>
	static Simon_gameControl Simon => GameObject.FindWithTag("SimonController").GetComponent<Simon_gameControl>();

	static void Run(params string[] lines)
	{
		foreach (string line in lines)
			Commands.Run(line);
	}

	static float X(string name) => GameObject.Find(name).transform.position.x;
	static float Y(string name) => GameObject.Find(name).transform.position.y;
	/// <summary>The text of the last-built active object NAME (Simon's text_current comes after Classic's).</summary>
	static string Text(string name) => Engine.Active().FindLast(g => g.name == name).GetComponent<TextMesh>().text;

	/// <summary>A fresh program with FirstPlaySimon set (read by Simon at scene load) and the randomness seeded.</summary>
	static void Begin(int firstPlaySimon, int seed)
	{
		// The randomness is seeded after the scene load, so draws made during the load do not
		// shift what follows, and the same seed gives the same cards.
		Commands.Start(480, 800);
		PlayerPrefs.SetInt("FirstPlaySimon", firstPlaySimon);
		Run("load ClassicMode_5-3");
		UnityEngine.Random.InitState(seed);
	}

	static Classic_gameControl Classic => GameObject.FindWithTag("GameController").GetComponent<Classic_gameControl>();

	/// <summary>Watches the flash cards for some seconds; returns the tags of those that slid in, in order.</summary>
	static List<string> Watch(double seconds)
	{
		// Steps 0.02 seconds at a time: 0.6 seconds gives 30 steps, as 0.6 / 0.02 is just under 30
		// in double arithmetic.
		List<string> seq = new List<string>();
		int prev = 0;
		for (int i = 0; i < seconds / 0.02; i++)
		{
			Run("wait 0.02");
			// A card counts as slid in once its x is below 0.25.
			List<GameObject> incoming = Engine.Active().FindAll(g => g.name.StartsWith("FlashCard_") && g.transform.position.x < 0.25f);
			// When the count grows, the last card in Engine.Active's order is recorded, so two
			// cards arriving in one step are recorded as one.
			if (incoming.Count > prev)
				seq.Add(Tags[incoming[incoming.Count - 1].name.Substring(10, 3)]);
			// Updated every step, so after a card leaves the count, the next arrival is recorded
			// again.
			prev = incoming.Count;
		}
		return seq;
	}

	/// <summary>
	/// True when any bubble is within 0.6 of x 0.3 and below y 1.2.
	/// </summary>
	static bool OnPlane() => Engine.Active().Exists(g => g.tag.EndsWith("Bubble") && System.Math.Abs(g.transform.position.x - 0.3f) < 0.6f && g.transform.position.y < 1.2f);

	/// <summary>Taps the plane (when no bubble sits on it) until a bubble of the tag is up, then taps that bubble.</summary>
	static void Pop(string tag)
	{
		// At most 60 rounds of 0.3 or 0.6 seconds; the plane is tapped only when it is empty, and
		// the tap is made even if the tag never came up.
		for (int i = 0; i < 60 && GameObject.FindWithTag(tag) == null; i++)
			Run(OnPlane() ? "wait 0.3" : "tap TriggerPlane", "wait 0.3");
		Run("tap " + tag, "wait 0.02");
	}

	/// <summary>
	/// Reverse lookup of Tags; a tag not in it gives null.
	/// </summary>
	static string Short(string tag) => new List<string>(Tags.Keys).Find(k => Tags[k] == tag);

	/// <summary>
	/// Always a colour other than the one given.
	/// </summary>
	static string Other(string tag) => tag == "GreenBubble" ? "BlueBubble" : "GreenBubble";

	/// <summary>
	/// True when the named private field of AdMobScript on Simon's obj_AdMob holds an object.
	/// </summary>
	static bool Requested(string ad) => typeof(AdMobScript).GetField(ad, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(Simon.obj_AdMob) != null;

	static List<GameObject> Bubbles() => Engine.Active().FindAll(g => g.tag.EndsWith("Bubble"));

	static List<string> Played(string name) => GameObject.Find(name).GetComponent<AudioSource>().played.ConvertAll(c => c.name);

	[Fact]
	public void ASimonRoundIsWonAndTheNextLevelFlashesTheSequenceWithOneCardMore()
	{
		Begin(1, 5);
		Run("click SimonMode_Button", "wait 0.3");
		Assert.Equal("Level: 1", Text("GUI_ReadyButton_text"));
		Assert.True(Y("TitleMenu") > 13f);
		// The ready button slides in from x -6.3 to 0.3 between 0.3 and 0.6 seconds.
		Assert.Equal(-6.3f, X("GUI_SimonSays_ReadyButton"), 1);
		Run("wait 0.3");
		Assert.Equal(0.3f, X("GUI_SimonSays_ReadyButton"), 1);

		Run("click GUI_SimonSays_ReadyButton");
		Assert.Equal("kgo", GameObject.Find("GUI_SimonSays_ReadyButton").renderer.material.mainTexture.name);
		List<string> seq = Watch(0.6);
		Assert.Equal(-6.3f, X("GUI_SimonSays_ReadyButton"), 1);
		Assert.Equal(0.4f, X("CoverScreen"), 1);
		// While the cards flash, the cover sits at x 0.4 and gameMode is 3; once they are done,
		// the cover is at -10 and gameMode is 2.
		Assert.Equal(3, Classic.gameMode);
		// A tap on the covered board while the cards flash launches nothing.
		Run("tap TriggerPlane");
		Assert.Null(GameObject.FindWithTag("RedBubble"));
		seq.AddRange(Watch(0.8));
		// Level 1 shows two cards.
		Assert.Equal(2, seq.Count);
		Assert.Equal(2, Classic.gameMode);
		Assert.Equal(-10f, X("CoverScreen"), 1);
		Assert.Equal(8.15f, Y("GUI_SimonSays"), 1);
		Assert.NotEqual("0", Text("text_time"));
		Assert.Equal("0 / 2", Text("text_current"));
		Assert.Equal("2", Text("text_remaining"));

		Pop(seq[0]);
		Assert.Equal("1 / 2", Text("text_current"));
		Assert.True(int.Parse(Text("text_remaining")) < 2);
		Pop(seq[1]);
		// Read after the last pop, the remaining count becomes Simon.bonus.
		int bonus = int.Parse(Text("text_remaining"));
		Run("wait 0.6");
		Assert.Contains("EndLevelDing", Played("SimonController"));
		Assert.Equal(13.15f, Y("GUI_SimonSays"), 1);
		Assert.Equal("Level: 2", Text("GUI_ReadyButton_text"));
		Assert.Equal(0.3f, X("GUI_SimonSays_ReadyButton"), 1);
		Assert.Equal(bonus, Simon.bonus);

		Run("click GUI_SimonSays_ReadyButton");
		List<string> next = Watch(2);
		// Level 2 repeats level 1's cards in order and adds one.
		Assert.Equal(seq, next.GetRange(0, 2));
		Assert.Equal(3, next.Count);
		foreach (string tag in next)
			Pop(tag);
		Assert.Equal("Level: 3", Text("GUI_ReadyButton_text"));
		// Each won level adds its remaining count to the bonus.
		Assert.Equal(bonus + int.Parse(Text("text_remaining")), Simon.bonus);
		Assert.Equal(0, Engine.ExceptionCount);
	}

	[Fact]
	public void AWrongColourEndsTheGameWithItsReasonScoreAndPanelAndRetryStartsAgain()
	{
		Begin(1, 5);
		Run("click SimonMode_Button", "wait 0.6", "click GUI_SimonSays_ReadyButton");
		List<string> seq = Watch(1.4);
		Pop(Other(seq[0]));
		Simon_gameControl simon = Simon;
		// With tPopped 0 the first term is 0, so raw is -time * 4, below zero, and both the score
		// and the stored best come out as 0.
		int raw = simon.Level * simon.tPopped * 6 * (simon.bonus + 1) - simon.time * 4;
		Assert.Contains("lose", Played("SimonController"));
		Assert.True(Requested("banner") && Requested("interstitial"));
		// The game-over panel shows the needed and popped colours as textures named by their
		// three-letter keys.
		Assert.Equal(Short(seq[0]), simon.obj_GameOverReason.obj_needed.renderer.material.mainTexture.name);
		Assert.Equal(Short(Other(seq[0])), simon.obj_GameOverReason.obj_popped.renderer.material.mainTexture.name);
		Assert.True(raw < 0);
		Assert.Equal(0, simon.score);
		Assert.Equal(0, PlayerPrefs.GetInt("HighScoreSimon1", -1));
		Run("wait 0.6");
		Assert.Equal(0.3f, simon.obj_GameOverReason.transform.position.x, 1);
		Assert.Equal(0.4f, X("CoverScreen"), 1);
		Assert.Empty(Bubbles());
		Run("wait 2.6");
		Assert.Equal(10f, simon.obj_GameOverReason.transform.position.x, 1);
		Assert.Equal(1f, Y("GUI_GameOver_Simon"), 1);
		Assert.Equal(new[] { "0", "0", "1", "0", simon.time.ToString() }, new[] { Text("text_Score"), Text("text_Best"), Text("text_Level"), Text("text_tPopped"), Text("text_Time") });

		Run("click Simon_GameOver_Retry", "wait 0.6");
		Assert.Equal(-10f, Y("GUI_GameOver_Simon"), 1);
		Assert.Equal("Level: 1", Text("GUI_ReadyButton_text"));
		Assert.Equal(0.3f, X("GUI_SimonSays_ReadyButton"), 1);
		Run("click GUI_SimonSays_ReadyButton");
		Assert.Equal(2, Watch(1.4).Count);
		GUI_GameOver_Simon_Anim panel = GameObject.Find("GUI_GameOver_Simon").GetComponent<GUI_GameOver_Simon_Anim>();
		// Started directly, resetpos puts the panel at (0.35, -10, -5).
		panel.StartCoroutine(panel.MoveGameOverMenu("resetpos"));
		Run("wait 0.2");
		Assert.Equal(new Vector3(0.35f, -10f, -5f), panel.transform.position);
		Assert.Equal(0, Engine.ExceptionCount);
	}

	[Theory]
	[InlineData(0, true)]
	[InlineData(100000, false)]
	public void TheScoreIsKeptAsBestAndReportedOnlyWhenItReachesTheBest(int best, bool kept)
	{
		Begin(1, 11);
		PlayerPrefs.SetInt("HighScoreSimon1", best);
		Run("click SimonMode_Button", "wait 0.6", "click GUI_SimonSays_ReadyButton");
		foreach (string tag in Watch(1.4))
			Pop(tag);
		Run("wait 0.6", "click GUI_SimonSays_ReadyButton");
		// Level 1 is won, then the first card of level 2 is answered wrongly, so Level is 2 and
		// the score is positive.
		Pop(Other(Watch(1.9)[0]));
		Simon_gameControl simon = Simon;
		int score = simon.Level * simon.tPopped * 6 * (simon.bonus + 1) - simon.time * 4;
		Assert.True(score > 0);
		Assert.Equal(score, simon.score);
		// The score becomes the best only when it reaches the stored one; 100000 is not reached.
		Assert.Equal(kept ? score : best, PlayerPrefs.GetInt("HighScoreSimon1"));
		Run("wait 3.5");
		Assert.Equal(score.ToString(), Text("text_Score"));
		Assert.Equal((kept ? score : best).ToString(), Text("text_Best"));
		Assert.Equal("2", Text("text_Level"));

		Run("click Simon_GameOver_Menu", "wait 0.6");
		Assert.Equal(-10f, Y("GUI_GameOver_Simon"), 1);
		Assert.Equal(4f, Y("TitleMenu"), 1);
		Run("click Scoreboards_Button");
		// Only a kept best reaches the leaderboard.
		Assert.Equal(kept, Engine.Log.Contains("  LEADERBOARD_ID_SIMON: " + score));
		Assert.Equal(0, Engine.ExceptionCount);
	}

	[Theory]
	[InlineData("flashing", true)]
	[InlineData("playing", true)]
	[InlineData("game over", false)]
	public void TheMenuKeyQuitsToTheTitleMenuWhileTheCardsFlashOrDuringPlay(string when, bool quits)
	{
		Begin(1, 5);
		Run("click SimonMode_Button", "wait 0.6", "click GUI_SimonSays_ReadyButton", "wait 0.6");
		// Outside the flashing row, the plane is tapped after the cards so that a bubble is up.
		if (when != "flashing")
			Run("wait 1", "tap TriggerPlane", "wait 0.3");
		if (when == "game over")
			Run("tap GreenBubble", "wait 3.5");
		Run("key Menu");
		if (quits)
			Assert.Equal(0.4f, X("CoverScreen"), 1);
		Run("wait 0.6");
		Assert.Equal(quits ? 4f : 14f, Y("TitleMenu"), 1);
		Assert.Empty(Bubbles());
		// 8.15 + 5 is 13.15, so GUI_SimonSays ends at 13.15 in every row; after game over the Menu
		// key leaves the title menu at 14 and the panel at 1.
		Assert.Equal(quits ? 13.15f : 8.15f + 5f, Y("GUI_SimonSays"), 1);
		Assert.Equal(quits ? -10f : 1f, Y("GUI_GameOver_Simon"), 1);
		Assert.Equal(0, Engine.ExceptionCount);
	}

	[Fact]
	public void TheSimonTutorialLeadsThroughItsSheetsToALevelOneRound()
	{
		Begin(1, 5);
		// FirstPlaySimon is 1 here, yet the sheets appear: key r brings the tutorial back.
		Run("key r", "click SimonMode_Button", "wait 0.1");
		Assert.NotNull(GameObject.Find("S_Tut_1(Clone)"));
		Assert.NotNull(GameObject.Find("S_Tut_skip(Clone)"));
		Assert.Equal(0.4f, X("CoverScreen"), 1);
		// gameMode is 7 throughout the tutorial, including its own round.
		Assert.Equal(7, Classic.gameMode);
		for (int n = 1; n <= 7; n++)
		{
			Assert.NotNull(GameObject.Find("S_Tut_" + n + "(Clone)"));
			Run("click S_Tut_" + n + "(Clone)", "wait 0.6");
		}
		Assert.Null(GameObject.Find("S_Tut_7(Clone)"));
		Assert.Equal(0.3f, X("GUI_SimonSays_ReadyButton"), 1);

		// A wrong colour brings sheet 701, whose click brings the ready button again.
		Run("click GUI_SimonSays_ReadyButton");
		// The tutorial's round always deals red then green, so popping green first is the wrong
		// colour.
		Assert.Equal(new List<string> { "RedBubble", "GreenBubble" }, Watch(1.4));
		Assert.Equal(7, Classic.gameMode);
		Pop("GreenBubble");
		Run("wait 0.6", "click S_Tut_701(Clone)", "wait 0.6");
		Assert.Null(GameObject.Find("S_Tut_701(Clone)"));
		Assert.Equal(0.3f, X("GUI_SimonSays_ReadyButton"), 1);

		Run("click GUI_SimonSays_ReadyButton");
		foreach (string tag in Watch(1.4))
			Pop(tag);
		Run("wait 0.6");
		for (int n = 8; n <= 10; n++)
		{
			Assert.NotNull(GameObject.Find("S_Tut_" + n + "(Clone)"));
			Run("click S_Tut_" + n + "(Clone)", "wait 0.6");
		}
		// Sheet 11 is up but is closed through S_Tut_end.
		Assert.NotNull(GameObject.Find("S_Tut_11(Clone)"));
		Run("click S_Tut_end(Clone)", "wait 0.6");
		Assert.Empty(Engine.Active().FindAll(g => g.name.StartsWith("S_Tut_")));
		Assert.Equal(1, PlayerPrefs.GetInt("FirstPlaySimon"));
		Assert.Equal("Level: 1", Text("GUI_ReadyButton_text"));
		Assert.Equal(0.3f, X("GUI_SimonSays_ReadyButton"), 1);
		Assert.Equal(0, Engine.ExceptionCount);
	}

	[Theory]
	[InlineData(2, true)]
	[InlineData(4, false)]
	public void TheSkipSheetEndsTheTutorialWhileSheetsOneToThreeAreUp(int sheet, bool offered)
	{
		// FirstPlaySimon 0 opens the tutorial on the first visit.
		Begin(0, 16);
		Run("click SimonMode_Button");
		for (int n = 1; n < sheet; n++)
			Run("wait 0.6", "click S_Tut_" + n + "(Clone)");
		// The skip sheet is still up on sheet 2 but gone by sheet 4.
		Assert.Equal(offered, GameObject.Find("S_Tut_skip(Clone)") != null);
		if (!offered)
			return;
		Run("click S_Tut_skip(Clone)", "wait 0.6");
		Assert.Empty(Engine.Active().FindAll(g => g.name.StartsWith("S_Tut_")));
		Assert.Equal(1, PlayerPrefs.GetInt("FirstPlaySimon"));
		// Skipping stores FirstPlaySimon as 1 and goes straight to play mode 2 with the ready
		// button in.
		Assert.Equal(2, Classic.gameMode);
		Assert.Equal(0.3f, X("GUI_SimonSays_ReadyButton"), 1);
		Assert.Equal(0, Engine.ExceptionCount);
	}
}
