/*
 * Runs the title sequence. Start fades the overlay out while raising the volume, and each click
 * moves screen up one step while Update shows the matching panel. Reaching screen 6 starts
 * StartGame, which fades the overlay back in and loads a scene.
 */
using UnityEngine;
using UnityEngine.UI;

using System.Collections;

public class Menu : MonoBehaviour {

	public Image fade;
	public GameObject mainScreen;
	public GameObject screen2;
	public GameObject screen3;
	public GameObject screen4;
	public GameObject screen5;
	public GameObject ttc;
	private int screen = 1;
	private bool audioBreak;

	public IEnumerator Start () {
		yield return new WaitForSeconds (.4f);
		while (fade.color.a > 0) {
			Color color = fade.color;
			color.a -= .005f;
			fade.color = color;
			GetComponent<AudioSource>().volume += .05f;
			yield return new WaitForSeconds (.00025f);
			if (audioBreak) break;
		}
	}

	public void Update (){
		if (Input.GetMouseButtonDown(0)) if (screen < 6) screen++;
		if (Input.GetKeyDown(KeyCode.Escape)) Application.Quit();
		if (screen == 1) mainScreen.active = true;
		if (screen == 2) screen2.active = true;
		if (screen == 3) screen3.active = true;
		if (screen == 4) screen4.active = true;
		if (screen == 5) screen5.active = true;
		if (screen != 1) mainScreen.active = false;
		if (screen != 2) screen2.active = false;
		if (screen != 3) screen3.active = false;
		if (screen != 4) screen4.active = false;
		// Uses less than 5, so screen5 stays visible during the fade-out at screens 6 and 7.
		if (screen < 5) screen5.active = false;
		if (screen == 6) {
			ttc.active = false;
			StartCoroutine(StartGame());
		}
	}

	public IEnumerator StartGame (){
		// Moving to screen 7 at once stops Update from starting this coroutine again on the next
		// frame, and audioBreak ends Start's fade-in loop.
		screen++;
		audioBreak = true;
		while (fade.color.a < 1) {
			Color color = fade.color;
			color.a += .05f;
			fade.color = color;
			GetComponent<AudioSource>().volume -= .05f;
			yield return new WaitForSeconds (.00025f);
		}
		yield return new WaitForSeconds (.4f);
		int unknown = Random.Range(0, 50);
		// Values from 0 to 49 give a 1 in 50 chance of the Unknown scene, unless the preference is
		// stored as 1.
		if (unknown == 25 && PlayerPrefs.GetInt("Why are you looking here?") != 1) Application.LoadLevel("Unknown");
		else Application.LoadLevel(1);
	}
}
