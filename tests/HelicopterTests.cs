/*
 * Lands the helicopter by touching the ground, which returns control to the player at once, while
 * the rotor spins on for about 3 seconds and the sound fades to a floor.
 */
using UnityEngine;
using Xunit;

// The helicopter (HelliEffect, HelliFollow and HelliRotor).
public class HelicopterTests
{
	[Fact]
	public void TouchdownStopsTheRotorAndFadesTheSound()
	{
		Play.Level(1);
		Play.O("Player").GetComponent<FPSInputController>().enabled = false;
		Transform rotor = Play.O("rotor").transform;
		Play.Do("touch helicopter ground");
		Assert.True(Play.O("Player").GetComponent<FPSInputController>().enabled);
		Assert.True(Play.O("helicopter").rigidbody.isKinematic);
		Play.Do("wait 2.9");
		Assert.True(rotor.GetComponent<HelliRotor>().enabled);
		Assert.NotEqual(Vector3.forward, rotor.forward);
		AudioSource sound = Play.O("helicopter").GetComponent<AudioSource>();
		Assert.InRange(sound.volume, 0.35f, 0.45f);
		Play.Do("wait 0.1");
		// Between 2.9 s and 3.0 s HelliRotor is disabled, and from then on the rotor's facing
		// stays frozen.
		Assert.False(rotor.GetComponent<HelliRotor>().enabled);
		Vector3 stopped = rotor.forward;
		Play.Do("wait 2");
		Assert.Equal(stopped, rotor.forward);
		Assert.InRange(sound.volume, 0.09f, 0.1f);
		Play.Do("wait 1");
		// The volume, near 0.4 at 2.9 s, stays between 0.09 and 0.1 from 5 s on.
		Assert.InRange(sound.volume, 0.09f, 0.1f);
	}
}
