/*
 * Opens the pause menu by Escape or by the pause button. Checks that time stops, player input
 * turns off and each path shows one ad. The menu buttons resume, reload the level or go to the
 * main menu, and leaving resets dieEnemy and timeScale.
 */
using UnityEngine;
using Xunit;

// The pause menu (GamePlayButtons).
public class PauseMenuTests
{
	[Fact]
	public void EscapePausesAndResumeUndoesIt()
	{
		Play.Level(1);
		Assert.EndsWith("timeScale 0 | shown: pauseDialog resume pauseRestart pauseMainMenu", Play.Do("key escape"));
		Assert.Equal(1, Play.Logged("AdMob: heyz"));
		Assert.False(Play.O("Player").GetComponent<FPSInputController>().enabled);
		Play.Press("resume");
		Assert.Equal("resume pressed", Play.Sprite("resume"));
		Assert.Equal(1, Play.Logged("sound click"));
		Assert.EndsWith("timeScale 1 | shown: pauseButton", Play.Do("click resume"));
		Assert.True(Play.O("Player").GetComponent<FPSInputController>().enabled);
	}

	[Fact]
	public void PauseButtonPausesOnceAndTheMenuLeavesTheLevel()
	{
		Play.Level(1);
		Assert.EndsWith("timeScale 0 | shown: pauseDialog resume pauseRestart pauseMainMenu", Play.Do("click pauseButton"));
		Assert.Equal(1, Play.Logged("Unity Ads: show"));
		// Escape while already paused logs no second ad, so pausing happens only once.
		Play.Do("key escape");
		Assert.Equal(0, Play.Logged("AdMob"));

		GameObject player = Play.O("Player");
		GamePlayScript.dieEnemy = 3;
		Assert.StartsWith("scene 1 ", Play.Do("click pauseRestart"));
		// Restart loads a fresh scene, so the Player object is a new instance.
		Assert.NotSame(player, Play.O("Player"));
		Assert.Equal((0, 1f), (GamePlayScript.dieEnemy, Time.timeScale));

		Play.Do("key escape");
		GamePlayScript.dieEnemy = 3;
		Assert.StartsWith("scene 0:", Play.Do("click pauseMainMenu"));
		Assert.Equal((0, 1f), (GamePlayScript.dieEnemy, Time.timeScale));
	}

	[Fact]
	public void ButtonsStopAnsweringOnceTheLevelIsComplete()
	{
		Play.Level(1);
		GamePlayScript.dieEnemy = 8;
		Play.Do("touch Player finish");
		// The pause button is shown by hand after completion, yet pressing it plays no click.
		Play.O("pauseButton").SetActive(true);
		Play.Press("pauseButton");
		Assert.Equal(0, Play.Logged("sound click"));
	}
}
