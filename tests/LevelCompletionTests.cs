/*
 * Plays levels to the finish and reads the status line Play.Do returns: scene, score, high score,
 * unlocked levels, health, time scale and shown buttons. A level completes only when enough hits
 * have landed and the finish is touched, in either order, which stops time and shows the mission
 * dialog.
 */
using UnityEngine;
using Xunit;

// The score, level completion and its dialog (BulletHit), and hit
// destruction (CollisionDetection).
public class LevelCompletionTests
{
	/// <summary>
	/// The status tail of a completed level that has a next level: time stopped and the full dialog
	/// shown.
	/// </summary>
	const string Complete = "timeScale 0 | shown: missionComplete nextLevel restart mainMenu";

	[Fact]
	public void LevelOnePlayedThrough()
	{
		Play.Level(1);
		Assert.Contains("| Score : 85 |", Play.Hit(1, 1));
		Play.Do("wait 0.7");
		Assert.NotNull(GameObject.Find("Shooter1"));
		Play.Do("wait 0.1");
		// The hit shooter is destroyed between 0.7 s and 0.8 s after the hit.
		Assert.Null(GameObject.Find("Shooter1"));
		Play.Hit(2, 8);
		// Hit(1, 1) scored 85 and Hit(2, 8) adds 595, giving 680, which also becomes the high
		// score and sets levels to 2.
		Assert.Equal("scene 1 | Score : 680 | highScore 680 levels 2 | health 10 | " + Complete, Play.Do("touch Player finish"));
		Assert.Equal(1, Play.Logged("AdMob: interstitial"));
		Assert.False(Play.O("Player").GetComponent<FPSInputController>().enabled);
	}

	[Fact]
	public void CompletionNeedsTheThresholdAndTheFinishInEitherOrder()
	{
		Play.Level(1);
		Play.Do("touch Player Shooter1");
		Play.Hit(2, 8);
		// A score of 595 alone does not complete level 1, so the finish leaves time running and
		// Shooter1 standing until its own hit.
		Assert.EndsWith("Score : 595 | highScore 595 levels 0 | health 10 | timeScale 1 | shown: pauseButton", Play.Do("touch Player finish"));
		Assert.NotNull(GameObject.Find("Shooter1"));
		Assert.EndsWith(Complete, Play.Hit(1, 1));
	}

	[Fact]
	public void LastLevelOffersNoNextLevel()
	{
		Play.Level(10);
		Play.Hit(1, 18);
		Assert.EndsWith("levels 0 | health 10 | timeScale 0 | shown: missionComplete restart mainMenu", Play.Do("touch Player finish"));
	}

	[Fact]
	public void DialogButtonsLoadTheirScenes()
	{
		Play.Level(1);
		Play.Hit(1, 8);
		Play.Do("touch Player finish");
		Play.Press("nextLevel");
		Assert.Equal("nextLevel pressed", Play.Sprite("nextLevel"));
		Assert.StartsWith("scene 2 | Score : 0 |", Play.Do("click nextLevel"));
		Play.Do("wait 0.02");
		Assert.Equal((0, 1f, false), (GamePlayScript.dieEnemy, Time.timeScale, PlayerHealthScript.isGamecomplete));

		Play.Hit(1, 10);
		Assert.EndsWith("levels 3 | health 10 | " + Complete, Play.Do("touch Player finish"));
		Assert.Equal(1, Play.Logged("Unity Ads: show"));
		// Restart keeps the 850 high score and level 3 unlocked, while the score goes back to 0.
		Assert.StartsWith("scene 2 | Score : 0 | highScore 850 levels 3 | health 10 | timeScale 1 |", Play.Do("click restart"));
		Assert.Equal(0, GamePlayScript.dieEnemy);

		Play.Hit(1, 10);
		Play.Do("touch Player finish");
		Assert.StartsWith("scene 0:", Play.Do("click mainMenu"));
		Assert.Equal((0, 1f), (GamePlayScript.dieEnemy, Time.timeScale));

		// From the main menu, level 1 played again keeps level 3 unlocked.
		Program.Begin(1);
		Play.Hit(1, 8);
		Assert.EndsWith("levels 3 | health 10 | " + Complete, Play.Do("touch Player finish"));
	}
}
