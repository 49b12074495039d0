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
	static readonly Dictionary<string, string> Tags = new Dictionary<string, string>
	{
		{ "red", "RedBubble" }, { "gre", "GreenBubble" }, { "blu", "BlueBubble" }, { "cya", "CyanBubble" }, { "yel", "YellowBubble" }, { "pur", "PurpleBubble" },
	};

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
		Commands.Start(480, 800);
		PlayerPrefs.SetInt("FirstPlaySimon", firstPlaySimon);
		Run("load ClassicMode_5-3");
		UnityEngine.Random.InitState(seed);
	}

	static Classic_gameControl Classic => GameObject.FindWithTag("GameController").GetComponent<Classic_gameControl>();

	/// <summary>Watches the flash cards for some seconds; returns the tags of those that slid in, in order.</summary>
	static List<string> Watch(double seconds)
	{
		List<string> seq = new List<string>();
		int prev = 0;
		for (int i = 0; i < seconds / 0.02; i++)
		{
			Run("wait 0.02");
			List<GameObject> incoming = Engine.Active().FindAll(g => g.name.StartsWith("FlashCard_") && g.transform.position.x < 0.25f);
			if (incoming.Count > prev)
				seq.Add(Tags[incoming[incoming.Count - 1].name.Substring(10, 3)]);
			prev = incoming.Count;
		}
		return seq;
	}

	static bool OnPlane() => Engine.Active().Exists(g => g.tag.EndsWith("Bubble") && System.Math.Abs(g.transform.position.x - 0.3f) < 0.6f && g.transform.position.y < 1.2f);

	/// <summary>Taps the plane (when no bubble sits on it) until a bubble of the tag is up, then taps that bubble.</summary>
	static void Pop(string tag)
	{
		for (int i = 0; i < 60 && GameObject.FindWithTag(tag) == null; i++)
			Run(OnPlane() ? "wait 0.3" : "tap TriggerPlane", "wait 0.3");
		Run("tap " + tag, "wait 0.02");
	}

	static List<string> Played(string name) => GameObject.Find(name).GetComponent<AudioSource>().played.ConvertAll(c => c.name);

	[Fact]
	public void ASimonRoundIsWonAndTheNextLevelFlashesTheSequenceWithOneCardMore()
	{
		Begin(1, 16);
		Run("click SimonMode_Button", "wait 0.3");
		Assert.Equal("Level: 1", Text("GUI_ReadyButton_text"));
		Assert.True(Y("TitleMenu") > 13f);
		Assert.Equal(-6.3f, X("GUI_SimonSays_ReadyButton"), 1);
		Run("wait 0.3");
		Assert.Equal(0.3f, X("GUI_SimonSays_ReadyButton"), 1);

		Run("click GUI_SimonSays_ReadyButton");
		Assert.Equal("kgo", GameObject.Find("GUI_SimonSays_ReadyButton").renderer.material.mainTexture.name);
		List<string> seq = Watch(0.6);
		Assert.Equal(-6.3f, X("GUI_SimonSays_ReadyButton"), 1);
		Assert.Equal(0.4f, X("CoverScreen"), 1);
		Assert.Equal(3, Classic.gameMode);
		// A tap on the covered board while the cards flash launches nothing.
		Run("tap TriggerPlane");
		Assert.Null(GameObject.FindWithTag("RedBubble"));
		seq.AddRange(Watch(0.8));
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
		int bonus = int.Parse(Text("text_remaining"));
		Run("wait 0.6");
		Assert.Contains("EndLevelDing", Played("SimonController"));
		Assert.Equal(13.15f, Y("GUI_SimonSays"), 1);
		Assert.Equal("Level: 2", Text("GUI_ReadyButton_text"));
		Assert.Equal(0.3f, X("GUI_SimonSays_ReadyButton"), 1);
		Assert.Equal(bonus, Simon.bonus);

		Run("click GUI_SimonSays_ReadyButton");
		List<string> next = Watch(2);
		Assert.Equal(seq, next.GetRange(0, 2));
		Assert.Equal(3, next.Count);
		foreach (string tag in next)
			Pop(tag);
		Assert.Equal("Level: 3", Text("GUI_ReadyButton_text"));
		Assert.Equal(bonus + int.Parse(Text("text_remaining")), Simon.bonus);
		Assert.Equal(0, Engine.ExceptionCount);
	}
}
