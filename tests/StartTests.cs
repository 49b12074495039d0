/*
 * The start: the start-up screen fit (StartScript picks the ratio and loads its main scene) and
 * the program reaching the main scene idle without a script exception.
 */
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The assembly setting above runs every case in these files one at a time, since all of them drive
/// the same static Commands, Engine and PlayerPrefs.
/// </summary>
public class StartTests
{
	[Theory]
	[InlineData(480, 800, "0.60", "ClassicMode_5-3")]
	[InlineData(640, 960, "0.67", "ClassicMode_3-2")]
	[InlineData(768, 1024, "0.75", "ClassicMode_4-3")]
	[InlineData(800, 1280, "0.62", "ClassicMode_8-5")]
	[InlineData(1080, 1920, "0.56", "ClassicMode_16-9")]
	public void StartScriptFitsTheScreenAndLoadsItsScene(int width, int height, string ratio, string scene)
	{
		Commands.Start(width, height);
		GameObject start = GameObject.FindWithTag("StartObject");
		// Each size picks its ratio text and scene: 800x1280, a raw ratio of 0.625, shows "0.62"
		// and loads ClassicMode_8-5.
		Assert.Equal(scene, Application.loadedLevelName);
		Assert.Equal(ratio, start.GetComponent<StartScript>().aRatio);
		Assert.Contains("w: " + width, start.guiText.text);
		Assert.Contains("h: " + height, start.guiText.text);
		Assert.False(start.guiText.enabled);
	}

	[Fact]
	public void TheMainSceneComesUpAndIdlesWithoutException()
	{
		Commands.Start(480, 800);
		Assert.Contains("a/r: 0.60", GameObject.FindWithTag("StartObject").guiText.text);
		// Five seconds on, the main scene is still loaded with all four menu buttons, and no
		// exception or error has been counted.
		Commands.Run("wait 5");
		Assert.Equal("ClassicMode_5-3", Application.loadedLevelName);
		foreach (string button in new[] { "ClassicModepmf_Button", "ClassicMode_Button", "SimonMode_Button", "Scoreboards_Button" })
			Assert.NotNull(GameObject.Find(button));
		Assert.Equal(0, Engine.ExceptionCount);
		Assert.Equal(0, Engine.ErrorCount);
	}
}
