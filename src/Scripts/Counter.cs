/*
 * Holds shared static run state. Start lowers each nonzero timer by one every second and stops it
 * at zero. RadioPlay and Candle play sources that Stairs creates under those names.
 */
using UnityEngine;
using System.Collections;

public class Counter : MonoBehaviour {

	public static int floor;
	public static int scareTimer;
	public static int monsterTimer;
	public static int mistTimer;
	public static int stepTimer;
	public static bool cornerWalk;

	public IEnumerator Start (){
		while (true) {
			yield return new WaitForSeconds (1);
			if (scareTimer > 0) scareTimer--;
			if (monsterTimer > 0) monsterTimer--;
			if (mistTimer > 0) mistTimer--;
			if (stepTimer > 0) stepTimer--;
		}
	}

	public static void RadioPlay (){
		GameObject.Find("Radio Source").GetComponent<AudioSource>().Play();
	}

	public static void Candle (){
		GameObject.Find("Candle Source").GetComponent<AudioSource>().Play();
	}
}
