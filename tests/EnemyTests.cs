/*
 * Loads level scenes, drives them with timed script steps and checks the enemies mostly through
 * the player's health, which the Health property reads live on every use. Waits add up, so each
 * assertion sees the state at the summed time since the scene began.
 */
using UnityEngine;
using Xunit;

// The shooting enemy (Enemy2) and the player's health (PlayerHealthScript), the
// chasing and walking enemies (EnemyMovement, EnemyMovement2) and the radar dot (EnemyDot).
public class EnemyTests
{
	static int Health => Play.O("Player").GetComponent<PlayerHealthScript>().health;

	[Fact]
	public void ShooterInRangeFacesShootsAndHurtsEvery3Seconds()
	{
		Play.Level(1);
		Play.Do("move Player 40 0 30");
		Play.Do("wait 0.1");
		GameObject shooter = Play.O("Shooter1");
		Assert.True(Vector3.Distance(new Vector3(0, 0, -1), shooter.transform.forward) < 0.01f);
		Assert.True(shooter.GetComponent<AudioSource>().isPlaying);
		Assert.Equal("shooting", shooter.GetComponent<AudioSource>().clip.name);
		Assert.True(Play.O("spark1").activeSelf);
		// The waits total 2.9 s here, just short of the first hit; 3.1 s comes after the next
		// wait, and 6.1 s after the one after, so one point goes every 3 seconds.
		Play.Do("wait 2.8");
		Assert.Equal(10, Health);
		Play.Do("wait 0.2");
		Assert.Equal(9, Health);
		Play.Do("wait 3");
		Assert.Equal(8, Health);
	}

	[Fact]
	public void ShooterSnapsToGroundAndHurtsOnlyInRangeAndInGameTime()
	{
		Play.Level(1);
		Transform shooter = Play.O("Shooter1").transform;
		Play.Do("move Shooter1 40 11 40");
		Play.Do("wait 4");
		// At height 11 the shooter stays put, and with the player still at its start it deals no
		// damage over 4 s; at height 9 it drops to the ground within one 0.02 s wait.
		Assert.Equal(11, shooter.position.y);
		Assert.Equal(10, Health);
		Play.Do("move Shooter1 40 9 40");
		Play.Do("wait 0.02");
		Assert.InRange(shooter.position.y, 0, 0.01f);
		Play.Do("move Player 40 0 30");
		// Escape pauses the game, so 4 s in range costs no health.
		Play.Do("key escape");
		Play.Do("wait 4");
		Assert.Equal(10, Health);
		Play.Do("click resume");
		Play.Do("move Player 0 0 0");
		Play.Do("wait 0.1");
		Assert.False(shooter.GetComponent<AudioSource>().isPlaying);
		Assert.False(Play.O("spark1").activeSelf);
	}

	[Fact]
	public void EmptyTriggerHurtsOnceAndSceneTwoHurtsTwice()
	{
		Play.Level(1);
		Play.Do("touch Shooter1 empty");
		Play.Do("wait 3.1");
		Play.Do("touch Shooter1 empty");
		Play.Do("wait 3.1");
		Assert.Equal(9, Health);

		// Level 2 takes two points in the same 3.1 s, so health falls from 10 to 8.
		Play.Level(2);
		Play.Do("move Player 40 0 30");
		Play.Do("wait 3.1");
		Assert.Equal(8, Health);
	}

	[Fact]
	public void NoHealthLeftEndsTheGameUntilASceneLoads()
	{
		Play.Level(1);
		Play.O("Player").GetComponent<PlayerHealthScript>().health = 1;
		Play.Do("move Player 40 0 30");
		Play.Do("wait 3.1");
		Assert.True(PlayerHealthScript.isGameOver);
		Assert.EndsWith("timeScale 1 | shown: pauseButton", Play.Do("click pauseButton"));
		// isGameOver is static, so it outlives the scene until this load clears it.
		Play.Level(1);
		Assert.False(PlayerHealthScript.isGameOver);
	}

	[Fact]
	public void ChaserComesCloserWithin10Units()
	{
		Play.Level(1);
		Play.Do("wait 1");
		Transform chaser = Play.O("Chaser2").transform;
		Assert.Equal(new Vector3(80, 0, 40), chaser.position);
		Play.Do("move Player 86 0 40");
		Play.Do("wait 0.5");
		Vector3 turned = chaser.position;
		Assert.True(chaser.forward.x > 0.9f);
		Play.Do("wait 0.5");
		// Half a second of chasing moves it 1.45 to 1.5 units along x, about 3 units per second.
		Assert.InRange(chaser.position.x - turned.x, 1.45f, 1.5f);
	}

	[Fact]
	public void WalkerWalksOnlyBetweenItsRanges()
	{
		Play.Level(1);
		Transform walker = Play.O("Walker3").transform;
		Play.Do("move Player 129 0 40");
		Play.Do("wait 1");
		Play.Do("move Player 121 0 40");
		Play.Do("wait 1");
		Assert.Equal(new Vector3(120, 0, 40), walker.position);
		Play.Do("move Player 115 0 40");
		Play.Do("wait 1");
		// With the player 9 and then 1 unit away the walker stayed at 120; at 5 units it walks 1
		// unit toward the player in one second.
		Assert.True(Vector3.Distance(new Vector3(119, 0, 40), walker.position) < 0.01f);
	}

	[Fact]
	public void RadarDotTakesOnlyItsEnemysX()
	{
		Play.Level(1);
		Play.Do("move Chaser2 33 5 7");
		Play.Do("wait 0.02");
		// From (33, 5, 7) the dot takes only x = 33, while its y of 20 and z of 0 stay fixed.
		Assert.Equal(new Vector3(33, 20, 0), Play.O("radarDot").transform.position);
	}
}
