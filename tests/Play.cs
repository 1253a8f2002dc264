/*
 * Base for every test class. xUnit builds a new instance for each test, so the constructor resets
 * the static state that the game and the stubs keep, then starts a new game. Tests run one at a
 * time because that state is shared.
 */
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts a new game on the levels that the start builds.
public abstract class Play {

	protected Play (){
		Death.NewGame();
		MonsterDoor.activate = false;
		NoiseEffect.grainIntensity = .1f;
		Application.quit = false;
		Input.axes.Clear();
		Random.seed = 1;
		Game.Start();
	}

	protected static void Stairs (){
		Application.LoadLevel(1);
		Frame();
	}

	protected static void Frame (){
		Engine.Frame(Game.frameTime);
	}

	protected static void RunUntil (System.Func<bool> done){
		// Fails if the condition still does not hold after 1280 frames (64 × 20).
		for (int frame = 0; frame < 64 * 20 && !done(); frame++) Frame();
		Assert.True(done());
	}

	protected static GameObject Point (Vector3 position){
		GameObject point = new GameObject("Point");
		point.transform.position = position;
		return point;
	}

	protected static Vector3 Position (string name){
		return GameObject.Find(name).transform.position;
	}

	protected static bool Playing (string name){
		return GameObject.Find(name).GetComponent<AudioSource>().isPlaying;
	}
}
