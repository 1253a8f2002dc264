/*
 * Checks how floors follow one another on the stairs level. Each test loads it with Stairs, sets
 * Counter values and makes the newest segment build a hallway or a big segment with a fixed seed.
 * It then asserts on the new segment's sign, loud step and sounds, or on the Counter timers after
 * Game.Run.
 */
using UnityEngine;
using Xunit;

public class FloorTests : Play {

	// The segment that the newest one builds after floor n, as Generate builds it.
	static Generate Next (int floor, bool hallway){
		// The seed is reset right before building, so every call makes the same random picks for
		// the same floor and kind.
		Counter.floor = floor;
		Random.seed = 1;
		if (hallway) Game.Newest().Hallway();
		else Game.Newest().Big();
		// One frame lets the new segment run its Awake and Start before its sign or sounds are
		// read.
		Frame();
		return Game.Newest();
	}

	static string Sign (Generate segment){
		return segment.sign.GetComponent<TextMesh>().text;
	}

	[Fact]
	public void NearingThePointBuildsTheNextFloorTurnedRound (){
		Stairs();
		Generate entrance = Game.Newest();
		Transform player = GameObject.Find("Player").transform;
		// Three units short of the point nothing new is built, and one unit short the next segment
		// appears, so the test expects the trigger distance to lie between the two.
		player.position = entrance.point.transform.position - new Vector3(0, 0, 3);
		Game.Run(1);
		Assert.Same(entrance, Game.Newest());
		player.position = entrance.point.transform.position - new Vector3(0, 0, 1);
		Game.Run(1);
		Generate next = Game.Newest();
		Assert.NotSame(entrance, next);
		Assert.Equal(0, Vector3.Distance(entrance.point.transform.position, next.transform.position));
		Assert.Equal(180, next.transform.localEulerAngles.y);
		Assert.Equal(2, Counter.floor);
		Assert.Equal("-2", Sign(next));
	}

	[Fact]
	public void SignsSayNilOnThirteenAndLetterAndDigitPastAHundredWhereTheEndingComes (){
		Stairs();
		// Floor 12 is expected to give NIL and floor 100 a two-character letter-and-digit sign
		// such as A7 or 7A; standing on that segment's point for one frame then builds the ending.
		Assert.Equal("NIL", Sign(Next(12, true)));
		Generate past = Next(100, true);
		Assert.Matches("^([A-Z][0-9]|[0-9][A-Z])$", Sign(past));
		GameObject.Find("Player").transform.position = past.point.transform.position;
		Frame();
		Assert.Equal("Ending(Clone)", Game.Newest().gameObject.name);
	}

	[Fact]
	public void RadioPlaysAsFloorSevenBegins (){
		Stairs();
		Next(5, true);
		Assert.False(Playing("Radio Source"));
		Next(6, true);
		Assert.True(Playing("Radio Source"));
	}

	[Fact]
	public void LoudStepsOnlyOnHallwaysPastTwentyFiveWithTheStepTimerOut (){
		Stairs();
		Assert.False(Next(24, true).loudstep.active);
		Assert.False(Next(25, false).loudstep.active);
		// A step timer of 50 blocks the loud step even on a hallway past 25; at 0 the step fires
		// and the timer is expected to be re-armed somewhere from 100 to 199.
		Counter.stepTimer = 50;
		Assert.False(Next(25, true).loudstep.active);
		Counter.stepTimer = 0;
		Assert.True(Next(25, true).loudstep.active);
		Assert.InRange(Counter.stepTimer, 100, 199);
	}

	[Fact]
	public void TimersCountDownEachSecondToZeroAndStay (){
		Stairs();
		Counter.scareTimer = Counter.monsterTimer = Counter.mistTimer = Counter.stepTimer = 2;
		// After 1.5 seconds each timer set to 2 has dropped once, to 1; after 2 more seconds it is
		// 0 and stays there rather than going negative.
		Game.Run(1.5f);
		Assert.Equal(new int[] {1, 1, 1, 1}, new int[] {Counter.scareTimer, Counter.monsterTimer, Counter.mistTimer, Counter.stepTimer});
		Game.Run(2);
		Assert.Equal(new int[] {0, 0, 0, 0}, new int[] {Counter.scareTimer, Counter.monsterTimer, Counter.mistTimer, Counter.stepTimer});
	}
}
