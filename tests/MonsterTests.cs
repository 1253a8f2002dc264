/*
 * Checks the monster on the stairs level. The constructor finds the tagged monster, its dead zone,
 * its animation and the Lighter's light. The tests fire Scare or Killer triggers placed along z,
 * run frames, and assert the monster's position, the light range, the grain, the sounds and the
 * static flags that Monster and Death keep. An x of 4 is where the monster is expected to wait
 * between appearances.
 */
using UnityEngine;
using Xunit;

public class MonsterTests : Play {

	GameObject monster;
	GameObject deadZone;
	Animation animation;
	Light candle;

	public MonsterTests (){
		Stairs();
		monster = GameObject.FindGameObjectWithTag("Monster");
		deadZone = monster.GetComponent<Monster>().deadZone;
		animation = monster.GetComponent<Animation>();
		candle = GameObject.Find("Lighter").GetComponent<Light>();
	}

	/// <summary>
	/// Distance from the monster to the main camera; a falling value shows that it is closing in.
	/// </summary>
	float Distance (){
		return Vector3.Distance(monster.transform.position, Position("Main Camera"));
	}

	/// <summary>
	/// Builds a trigger with its point at z 8. The kill argument picks one of kill1 to kill3, and 0
	/// picks none. The wall starts inactive for an ending and active otherwise.
	/// </summary>
	static Killer Killer (int kill, bool end = false){
		Killer killer = new GameObject("Killer").AddComponent<Killer>();
		killer.point = Point(new Vector3(0, 0, 8));
		killer.kill1 = kill == 1;
		killer.kill2 = kill == 2;
		killer.kill3 = kill == 3;
		killer.end = end;
		killer.wall = new GameObject("Wall") {active = !end};
		return killer;
	}

	[Fact]
	public void ScareFlaresTheLightWithAHorrorSoundThenTheMonsterGoes (){
		monster.GetComponent<Renderer>().isVisible = true;
		Scare scare = new GameObject("Scare").AddComponent<Scare>();
		scare.point = Point(new Vector3(0, 0, 6));
		// The trigger moves the monster to its point and removes itself at once; the flare to
		// range 10 and the scare sound come in the next frame.
		scare.OnTriggerEnter();
		Assert.Equal(6, monster.transform.position.z);
		Assert.Null(GameObject.Find("Scare"));
		Frame();
		Assert.Equal(10, candle.range);
		Assert.True(Playing("Scare Source"));
		// RunUntil waits up to 1280 frames for the monster to be back at x 4. By then the light
		// has fallen to 2.75 or less and the grain is 2.5, and a further 0.1 second brings the
		// grain back to 0.1.
		RunUntil(() => monster.transform.position.x == 4);
		Assert.InRange(candle.range, 0, 2.75f);
		Assert.Equal(2.5f, NoiseEffect.grainIntensity);
		Game.Run(.1f);
		Assert.Equal(.1f, NoiseEffect.grainIntensity);
		Assert.False(Monster.scare);
	}

	[Fact]
	public void ScareWithItsTimerRunningOnlyGoesAway (){
		// A running scare timer makes the trigger only remove itself; the monster stays at x 4 and
		// no scare sound plays.
		Counter.scareTimer = 50;
		Scare scare = new GameObject("Scare").AddComponent<Scare>();
		scare.point = Point(new Vector3(0, 0, 6));
		scare.OnTriggerEnter();
		Frame();
		Assert.Null(GameObject.Find("Scare"));
		Assert.Equal(4, monster.transform.position.x);
		Assert.False(Playing("Scare Source"));
	}

	[Theory]
	[InlineData(1)]
	[InlineData(2)]
	[InlineData(3)]
	public void KillBringsTheMonsterThatVanishesWhenThePlayerLives (int kill){
		// Each kill variant puts the monster at z 8 at once. After one frame its dead zone,
		// animation and sound are on, and the light range is 2.75 for kill3 and 1.25 otherwise;
		// only kill1 also plays the candle sound.
		Killer(kill).OnTriggerEnter();
		Assert.Equal(8, monster.transform.position.z);
		Frame();
		Assert.True(deadZone.active);
		Assert.True(animation.isPlaying);
		Assert.True(Playing("Scare Source"));
		Assert.Equal(kill == 3 ? 2.75f : 1.25f, candle.range);
		float start = Distance();
		Game.Run(5);
		Assert.True(Distance() < start);
		Assert.Equal(kill == 1, Playing("Candle Source"));
		// The monster leaves once its dead zone turns off. It ends near x 4 with the light back at
		// 2.75, every die flag cleared and monsterTimer re-armed between 1 and 199.
		RunUntil(() => !deadZone.active);
		Assert.InRange(monster.transform.position.x, 3.9f, 4);
		Assert.False(animation.isPlaying);
		Assert.Equal(2.75f, candle.range, 2);
		Assert.False(Monster.die1 || Monster.die2 || Monster.die3);
		Assert.InRange(Counter.monsterTimer, 1, 199);
	}

	[Fact]
	public void Kill3DropsTheDoorAfterElevenSecondsAndOnlyRemovesItsWallWhileTheTimerRuns (){
		GameObject door = new GameObject("Monster Door");
		Renderer look = door.AddComponent<Renderer>();
		Collider body = door.AddComponent<Collider>();
		door.AddComponent<AudioSource>();
		door.AddComponent<MonsterDoor>();
		// With monsterTimer at 50, kill3 only removes its wall: the monster stays at rest and the
		// door keeps its renderer.
		Counter.monsterTimer = 50;
		Killer(3).OnTriggerEnter();
		Game.Run(12);
		Assert.Null(GameObject.Find("Wall"));
		Assert.Equal(4, monster.transform.position.x);
		Assert.True(look.enabled);
		Counter.monsterTimer = 0;
		// With the timer at 0 the wall stays. The door's renderer and collider switch off between
		// 10.9 and 11.1 seconds, its sound plays, and 2 seconds later the door is gone.
		Killer(3).OnTriggerEnter();
		Assert.NotNull(GameObject.Find("Wall"));
		Game.Run(10.9f);
		Assert.True(look.enabled && body.enabled);
		Game.Run(.2f);
		Assert.False(look.enabled || body.enabled);
		Assert.True(Playing("Monster Door"));
		Game.Run(2);
		Assert.Null(GameObject.Find("Monster Door"));
	}

	[Fact]
	public void EndingClosesTheWallAndTheMonsterComesOn (){
		// For the ending the wall is turned back on and Death.ending is set within 0.1 second,
		// with the monster then still closing in.
		Killer killer = Killer(0, true);
		killer.OnTriggerEnter();
		Assert.True(killer.wall.active);
		Game.Run(.1f);
		Assert.True(Death.ending);
		Assert.True(deadZone.active);
		Assert.True(animation.isPlaying);
		float start = Distance();
		Game.Run(1);
		Assert.True(Distance() < start);
	}

	[Theory]
	[InlineData(false, "1", 1)]
	[InlineData(true, "0", 0)]
	public void ThePlayerInALiveDeadZoneDiesAndANewRunStarts (bool ending, string level, int floor){
		// Entering the live dead zone sets Death.already and freezes the monster. The level stays
		// "1" for a second; 2.5 seconds later the next run starts on level 1 with floor 1, or on
		// level 0 with floor 0 after the ending, with every death and monster flag cleared.
		Counter.floor = 30;
		Killer(ending ? 0 : 1, ending).OnTriggerEnter();
		Game.Run(.1f);
		Assert.True(deadZone.active);
		deadZone.GetComponent<Death>().OnTriggerEnter();
		Assert.True(Death.already);
		Vector3 stopped = monster.transform.position;
		Game.Run(1);
		Assert.Equal(0, Vector3.Distance(stopped, monster.transform.position));
		Assert.Equal("1", Application.loadedLevelName);
		Game.Run(2.5f);
		Assert.Equal(level, Application.loadedLevelName);
		Assert.Equal(floor, Counter.floor);
		Assert.False(Death.already || Death.ending || Monster.die1 || Monster.ending);
	}
}
