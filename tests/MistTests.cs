/*
 * Checks the mist on the stairs level. Each step builds a KillerMist trigger with a point 10 units
 * along z, sets one of its flags, fires OnTriggerEnter and runs one second. The test then asserts
 * where the mist is, whether its dead zone is active and which sounds play.
 */
using UnityEngine;
using Xunit;

public class MistTests : Play {

	GameObject mist;
	GameObject deadZone;

	public MistTests (){
		Stairs();
		mist = GameObject.FindGameObjectWithTag("Mist");
		deadZone = mist.GetComponent<Mist>().deadZone;
	}

	static void Enter (System.Action<KillerMist> kind){
		KillerMist trigger = new GameObject("Trigger").AddComponent<KillerMist>();
		trigger.point = Point(new Vector3(0, 0, 10));
		kind(trigger);
		trigger.OnTriggerEnter();
		Game.Run(1);
	}

	[Fact]
	public void CornerMistComesPastFloorFifteenCreepsUnseenWhileWalkingAndGoesAtTheExit (){
		// At floor 15 the corner trigger leaves the mist at x 5, where the exit later puts it
		// back, with no dead zone; from floor 16 it brings the mist to the point.
		Counter.floor = 15;
		Enter(trigger => trigger.corner = true);
		Assert.Equal(5, mist.transform.position.x);
		Assert.False(deadZone.active);
		Counter.floor = 16;
		Enter(trigger => trigger.corner = true);
		Assert.Equal(10, mist.transform.position.z);
		Assert.True(deadZone.active);
		Assert.True(Playing("Mist Source"));
		Enter(trigger => trigger.walkEnable = true);
		float unseen = mist.transform.position.z;
		Assert.True(unseen < 10);
		// While its renderer is visible the mist holds still, so it only creeps while unseen; a
		// walkDisable trigger also keeps it where it is.
		mist.GetComponent<Renderer>().isVisible = true;
		Game.Run(1);
		Assert.Equal(unseen, mist.transform.position.z);
		mist.GetComponent<Renderer>().isVisible = false;
		Enter(trigger => trigger.walkDisable = true);
		Assert.Equal(unseen, mist.transform.position.z);
		Enter(trigger => trigger.cornerExit = true);
		Assert.Equal(5, mist.transform.position.x);
		Assert.False(deadZone.active);
		Assert.False(Playing("Mist Source"));
	}

	[Fact]
	public void PitfallComesOnAndSoundsOnceSeen (){
		Counter.floor = 16;
		Enter(trigger => trigger.pitfall = true);
		Assert.True(deadZone.active);
		Assert.True(mist.transform.position.z < 10);
		Assert.False(Playing("Scare Source"));
		// The pitfall's scare sound waits until the mist is seen. It then raises the grain to 2
		// and clears Mist.canPlay, so the sound comes only once.
		mist.GetComponent<Renderer>().isVisible = true;
		Frame();
		Assert.True(Playing("Scare Source"));
		Assert.Equal(2, NoiseEffect.grainIntensity);
		Assert.False(Mist.canPlay);
	}
}
