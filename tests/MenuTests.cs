/*
 * Drives the menu that the base constructor's Game.Start builds. A frame with the mouse flag set
 * stands for one tap, and the tests check the fade and music volume, the five screens in order,
 * which level the last tap loads, and that Escape quits.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : Play {

	static void Click (){
		Input.mouseDown = true;
		Frame();
	}

	[Fact]
	public void FadesInThenFiveClicksShowTheScreensAndLoadTheStairs (){
		// A pref of 1 rules out the Unknown level, so the stairs level "1" is the expected result.
		PlayerPrefs.SetInt("Why are you looking here?", 1);
		Image fade = GameObject.Find("Fade").GetComponent<Image>();
		AudioSource music = GameObject.Find("Menu").GetComponent<AudioSource>();
		Game.Run(1);
		Assert.InRange(fade.color.a, .1f, .9f);
		Assert.InRange(music.volume, .1f, 1);
		Game.Run(3);
		Assert.True(fade.color.a <= 0);
		string[] screens = {"Main Screen", "Screen 2", "Screen 3", "Screen 4", "Screen 5"};
		// Each click shows the next screen and removes the one before. The fifth click ends the
		// screens; within half a second the fade is full and the music near silent, and within a
		// second level 1 is loaded.
		for (int screen = 1; screen < 5; screen++) {
			Click();
			Assert.NotNull(GameObject.Find(screens[screen]));
			Assert.Null(GameObject.Find(screens[screen - 1]));
		}
		Click();
		Assert.Null(GameObject.Find("Tap To Continue"));
		Game.Run(.5f);
		Assert.True(fade.color.a >= 1);
		Assert.InRange(music.volume, 0, .01f);
		Game.Run(.5f);
		Assert.Equal("1", Application.loadedLevelName);
	}

	[Theory]
	[InlineData(0, "Unknown")]
	[InlineData(1, "1")]
	public void OneInFiftyLoadsTheUnknownUnlessThePrefSaysNo (int pref, string level){
		PlayerPrefs.SetInt("Why are you looking here?", pref);
		// With seed 13 the test expects the one-in-fifty roll to come up, so only the pref decides
		// between Unknown and level 1.
		Random.seed = 13;
		for (int screen = 1; screen < 6; screen++) Click();
		Game.Run(1);
		Assert.Equal(level, Application.loadedLevelName);
	}

	[Fact]
	public void EscapeQuits (){
		Input.keyDown = KeyCode.Escape;
		Frame();
		Assert.True(Application.quit);
	}
}
