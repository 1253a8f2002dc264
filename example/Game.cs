// The host's part of Unity for this game: it builds each level's objects from the game's classes, as its scenes
// and prefabs would (no art: blank placeholders), hands the segments to Resources and runs the frames.
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Stands in for the game's scenes and prefabs. Start builds one blank Generate segment for each
/// name in segments and stores it in Resources.prefabs. It then makes Application.onLoad build the
/// title objects for level "0" or the stairs level for "1", and loads level 0. Stairs links the
/// player, camera, monster and mist to one another and adds an Entrance segment. Run and Walk drive
/// the game from outside in fixed frames, Walk also moving the player, and State reports the
/// outcome as one line.
/// </summary>
public static class Game {

	/// <summary>
	/// Fixed frame step. Run(1) adds 1/64 sixty-four times, and because 1/64 is exact in binary the
	/// loop reaches 1 after exactly 64 frames.
	/// </summary>
	public const float frameTime = 1 / 64f;
	static string[] segments = {"Hallway", "Big", "Corner", "Forked", "Forked_Variant", "Hallway_Junction", "Hallway_Windowed", "Maze", "Hallway_Close", "Hallway_Scare1", "Hallway_Scare2", "Hallway_Kill1", "Hallway_Kill2", "Hallway_Kill3", "Ending"};

	public static void Start (){
		foreach (string name in segments) Resources.prefabs[name] = Segment(name);
		Application.onLoad = level => {
			if (level == "0") Title();
			if (level == "1") Stairs();
		};
		Application.LoadLevel(0);
	}

	static void Title (){
		Menu menu = new GameObject("Menu").AddComponent<Menu>();
		menu.gameObject.AddComponent<AudioSource>().Play();
		menu.fade = new GameObject("Fade").AddComponent<Image>();
		// The fade image starts fully opaque, at alpha 1.
		menu.fade.color.a = 1;
		menu.mainScreen = new GameObject("Main Screen");
		menu.screen2 = new GameObject("Screen 2");
		menu.screen3 = new GameObject("Screen 3");
		menu.screen4 = new GameObject("Screen 4");
		menu.screen5 = new GameObject("Screen 5");
		menu.ttc = new GameObject("Tap To Continue");
	}

	static void Stairs (){
		GameObject player = new GameObject("Player");
		player.AddComponent<CharacterController>();
		player.AddComponent<AudioSource>();
		player.AddComponent<Step>().walkSounds = new AudioClip[] {new AudioClip(), new AudioClip()};
		// The camera sits at an eye height of 1.6 m and is parented to the player, so it follows
		// Walk's moves.
		GameObject camera = Child("Main Camera", player, new Vector3(0, 1.6f, 0));
		camera.tag = "MainCamera";
		camera.AddComponent<NoiseEffect>();
		Bobber bobber = camera.AddComponent<Bobber>();
		bobber.headBobDistance = new Vector2 {x = .05f, y = .05f};
		GameObject pad = new GameObject("Move Pad");
		pad.AddComponent<GUITexture>().pixelInset = new Rect {x = -100};
		bobber.moveTouchPad = pad.AddComponent<Joystick>();
		pad.AddComponent<JoysticksResize>();
		new GameObject("Counter").AddComponent<Counter>();
		// Counter's RadioPlay and Candle find sources by these exact names, so the names must
		// match.
		foreach (string name in new string[] {"Scare Source", "Mist Source", "Radio Source", "Candle Source"}) new GameObject(name).AddComponent<AudioSource>();

		GameObject monsterObject = new GameObject("Monster") {tag = "Monster"};
		Monster monster = monsterObject.AddComponent<Monster>();
		monsterObject.AddComponent<Renderer>();
		monsterObject.AddComponent<Animation>().states["idle"] = new AnimationState();
		monsterObject.AddComponent<AudioSource>();
		monster.transform.position = new Vector3(4, 0, 0);
		monster.horror1 = new AudioClip();
		monster.horror2 = new AudioClip();
		monster.horror3 = new AudioClip();
		monster.playerPoint = camera;
		monster.lighter = Child("Lighter", camera, new Vector3(.3f, -.3f, .5f));
		monster.lighter.AddComponent<Light>().range = 2.75f;
		monster.deadZone = DeadZone(monsterObject);

		GameObject mistObject = new GameObject("Mist") {tag = "Mist"};
		Mist mist = mistObject.AddComponent<Mist>();
		mistObject.AddComponent<Renderer>();
		mist.transform.position = new Vector3(5, 0, 0);
		mist.horror1 = new AudioClip();
		mist.horror2 = new AudioClip();
		mist.playerPoint = camera;
		mist.deadZone = DeadZone(mistObject);

		// Entrance is not listed in segments, so it has no Resources prefab.
		Segment("Entrance");
	}

	static GameObject DeadZone (GameObject owner){
		GameObject deadZone = Child("Dead Zone", owner, Vector3.zero);
		deadZone.AddComponent<Death>();
		// The zone is returned inactive, with its Death component already attached.
		deadZone.active = false;
		return deadZone;
	}

	// A blank segment: its Generate, the point ahead and down where the next one goes, its sign and its loud step.
	static GameObject Segment (string name){
		GameObject segment = new GameObject(name);
		Generate generate = segment.AddComponent<Generate>();
		generate.distance = 2;
		// The next segment's anchor is 10 m ahead and 3 m down, so each leg is sqrt(109), about
		// 10.44 m, long.
		generate.point = Child("Point", segment, new Vector3(0, -3, 10));
		generate.sign = Child("Sign", segment, new Vector3(0, 2, 1));
		generate.sign.AddComponent<TextMesh>();
		generate.loudstep = Child("Loudstep", segment, new Vector3(0, 0, 5));
		generate.loudstep.AddComponent<AudioSource>();
		// The loud step starts inactive.
		generate.loudstep.active = false;
		return segment;
	}

	static GameObject Child (string name, GameObject parent, Vector3 localPosition){
		GameObject child = new GameObject(name);
		child.transform.parent = parent.transform;
		child.transform.localPosition = localPosition;
		return child;
	}

	public static void Run (float seconds){
		for (float time = 0; time < seconds; time += frameTime) Engine.Frame(frameTime);
	}

	public static Generate Newest (){
		// Takes the last object in GameObject.all that has a Generate, or null if none has one.
		GameObject segment = GameObject.all.FindLast(gameObject => gameObject.GetComponent<Generate>() != null);
		return segment == null ? null : segment.GetComponent<Generate>();
	}

	// The player walks to the end of the newest segment, grounded, at 2 m/s, the vertical axis at 1.
	public static void Walk (){
		// Needs the Player object from Stairs, which only exists on level 1.
		Transform player = GameObject.Find("Player").transform;
		CharacterController controller = player.GetComponent<CharacterController>();
		// The target is read once, so segments generated during the walk do not move it.
		Vector3 end = Newest().point.transform.position;
		controller.isGrounded = true;
		Input.axes["Vertical"] = 1;
		while (Vector3.Distance(player.position, end) > .001f) {
			Vector3 way = end - player.position;
			// Each step is at most 2 m/s × 1/64 s = 1/32 m, and the last step lands exactly on
			// end. For example, a 10 m leg takes 320 frames, or 5 s.
			float length = Mathf.Min(way.magnitude, 2 * frameTime);
			// Velocity always has length 2 along the way. way.magnitude is above .001 here, so
			// this never divides by zero.
			controller.velocity = way * (2 / way.magnitude);
			player.position = player.position + way * (length / way.magnitude);
			Engine.Frame(frameTime);
		}
		// Stops the player and releases the vertical axis on arrival.
		controller.velocity = Vector3.zero;
		Input.axes["Vertical"] = 0;
	}

	// The level, the floor, the newest sign, the grain, and the objects whose AudioSource plays.
	public static string State (){
		Generate newest = Newest();
		// Keeps only objects whose AudioSource reports isPlaying.
		GameObject[] playing = GameObject.all.FindAll(gameObject => gameObject.GetComponent<AudioSource>() != null && gameObject.GetComponent<AudioSource>().isPlaying).ToArray();
		// The sign part is empty when no Generate segment exists.
		return "level " + Application.loadedLevelName + ", floor " + Counter.floor + ", sign " + (newest == null ? "" : newest.sign.GetComponent<TextMesh>().text) + ", grain " + NoiseEffect.grainIntensity + ", playing: " + string.Join(", ", System.Array.ConvertAll(playing, gameObject => gameObject.name));
	}
}
