/*
 * Checks player-side behaviours on the stairs level: a Glimpse figure that faces the camera and
 * creeps, the camera bob driven by the move pad or the Horizontal axis, the pad sizes for the
 * screen width, and footsteps from the CharacterController state.
 */
using UnityEngine;
using Xunit;

public class PlayerTests : Play {

	[Fact]
	public void GlimpseTurnsToTheCameraAndCreeps (){
		Stairs();
		GameObject figure = new GameObject("Figure");
		figure.transform.position = new Vector3(0, 1.6f, 10);
		figure.AddComponent<Glimpse>();
		Game.Run(1);
		Assert.Equal(180, figure.transform.localEulerAngles.y, 3);
		// After one second the figure faces the camera at z 0 (a yaw of 180) and has crept 64 ×
		// 0.0021 = 0.1344 toward it, so z is about 9.8656.
		Assert.Equal(10 - 64 * .0021f, figure.transform.position.z, 3);
	}

	[Fact]
	public void CameraBobsWhileThePadOrTheKeysMoveAndStaysStillOtherwise (){
		Stairs();
		Transform camera = GameObject.FindGameObjectWithTag("MainCamera").transform;
		Joystick pad = GameObject.Find("Move Pad").GetComponent<Joystick>();
		Game.Run(.5f);
		// Without input the camera rests at x 0 and height 1.6. Moving the pad or the keys makes
		// it bob, and one frame after the pad stops it is back at 1.6.
		Assert.Equal(new float[] {0, 1.6f}, new float[] {camera.localPosition.x, camera.localPosition.y});
		pad.position.y = 1;
		Game.Run(.3f);
		Assert.NotEqual(1.6f, camera.localPosition.y);
		pad.position.y = 0;
		Frame();
		Assert.Equal(1.6f, camera.localPosition.y);
		Input.axes["Horizontal"] = 1;
		Game.Run(.3f);
		Assert.NotEqual(1.6f, camera.localPosition.y);
	}

	[Fact]
	public void TouchPadsAreAQuarterOfTheScreenAndTheLeftOneMoves (){
		// With a width of 800 the left pad is 200 square, a quarter of the width, at x -200; the
		// right pad, which also has JoysticksResize, keeps its own x of 20.
		Screen.width = 800;
		Stairs();
		GameObject right = new GameObject("Look Pad");
		right.AddComponent<GUITexture>().pixelInset = new Rect {x = 20};
		right.AddComponent<JoysticksResize>();
		Frame();
		Rect left = GameObject.Find("Move Pad").GetComponent<GUITexture>().pixelInset;
		Assert.Equal(new float[] {-200, 200, 200}, new float[] {left.x, left.width, left.height});
		Assert.Equal(20, right.GetComponent<GUITexture>().pixelInset.x);
	}

	[Fact]
	public void FootstepsSoundWhileGroundedAndMovingOnly (){
		Stairs();
		GameObject player = GameObject.Find("Player");
		CharacterController controller = player.GetComponent<CharacterController>();
		// Moving without touching the ground stays silent; once grounded, the next frame plays one
		// of Step.walkSounds.
		controller.velocity = new Vector3(0, 0, 2);
		Game.Run(1);
		Assert.False(Playing("Player"));
		controller.isGrounded = true;
		Frame();
		Assert.True(Playing("Player"));
		Assert.Contains(player.GetComponent<AudioSource>().clip, player.GetComponent<Step>().walkSounds);
	}
}
