/*
 * Makes this GUITexture's pixel inset a square one quarter of the screen width on each side, and
 * shifts an inset placed at x = -100 left by that same width.
 */
using UnityEngine;

public class JoysticksResize : MonoBehaviour {

	public void Start (){
		int joystickSize = Screen.width / 4;

		Rect pixel = GetComponent<GUITexture>().pixelInset;

		pixel.width = joystickSize;
		GetComponent<GUITexture>().pixelInset = pixel;

		joystickSize = Screen.width / 4;

		pixel = GetComponent<GUITexture>().pixelInset;

		pixel.height = joystickSize;
		GetComponent<GUITexture>().pixelInset = pixel;

		// For example, on an 800-pixel-wide screen the inset becomes 200 by 200, and an x of -100
		// becomes -200.
		if(GetComponent<GUITexture>().pixelInset.x == -100){
			joystickSize = 0 - Screen.width / 4;

			pixel = GetComponent<GUITexture>().pixelInset;

			pixel.x = joystickSize;

			GetComponent<GUITexture>().pixelInset = pixel;
		}
	}
}
