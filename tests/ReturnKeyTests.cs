/*
 * Presses Return in level 1, counts the bullet clones it spawns and checks where they start, how
 * fast they fly and how often the gun may fire; Return also disables HelliFollow.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// Return fires the gun (EnemybulletShooter) and switches off the helicopter's
// script (HelliEffect).
public class ReturnKeyTests
{
	/// <summary>
	/// Collects spawned bullets by their clone name from the engine's object list.
	/// </summary>
	static GameObject[] Fired => Engine.objects.Where(o => o.name == "bullet(Clone)").ToArray();

	[Fact]
	public void ReturnFiresAtMostTwiceASecond()
	{
		Play.Level(1);
		Play.O("gun").transform.rotation = Quaternion.LookRotation(new Vector3(1, 0, 0));
		Play.Do("wait 0.6");
		Play.Do("key return");
		GameObject bullet = Assert.Single(Fired);
		Assert.Equal(Play.O("spawner").transform.position, bullet.transform.position);
		// The bullet starts at the spawner and moves at 100 units per second along the gun's +x
		// facing.
		Assert.True(Vector3.Distance(new Vector3(100, 0, 0), bullet.rigidbody.velocity) < 0.01f);
		Play.Do("wait 0.3");
		Play.Do("key return");
		Assert.Single(Fired);
		Play.Do("wait 0.2");
		// A press 0.3 s after a shot fired nothing, while this one, 0.5 s after it, fires the
		// second bullet.
		Play.Do("key return");
		Assert.Equal(2, Fired.Length);
	}

	[Fact]
	public void ReturnSwitchesOffTheHelicoptersScript()
	{
		Play.Level(1);
		Play.Do("key return");
		Assert.False(Play.O("helicopter").GetComponent<HelliFollow>().enabled);
	}
}
