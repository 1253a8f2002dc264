/*
 * One-shot trigger for the mist: corner and pitfall triggers summon it to point and reroll
 * Counter.mistTimer, while cornerExit, walkEnable and walkDisable drive the corner sequence
 * through Counter.cornerWalk.
 */
using UnityEngine;

public class KillerMist : MonoBehaviour {

	public static int mistRandom;
	public static GameObject mist;
	public GameObject point;
	public bool corner;
	public bool cornerExit;
	public bool walkEnable;
	public bool walkDisable;
	public bool pitfall;

	public void OnTriggerEnter (){
		mist = GameObject.FindGameObjectWithTag("Mist");
		// Summoning needs the timer at zero and Counter.floor above 15.
		if (Counter.mistTimer == 0 && Counter.floor > 15) {
			if (corner) {
				mist.transform.position = point.transform.position;
				Mist.corner = true;
				Mist.start = true;
				Counter.mistTimer = Random.Range(100, 300);
			}
			if (pitfall) {
				mist.transform.position = point.transform.position;
				Mist.pitfall = true;
				Mist.start = true;
				Counter.mistTimer = Random.Range(100, 300);
			}
		}
		// Runs whatever the timer or floor, and parks the mist at (5, 0, 0).
		if (cornerExit) {
			mist.transform.position = new Vector3(5, 0, 0);
			Mist.cornerExit = true;
			Mist.start = true;
			Counter.cornerWalk = false;
		}
		if (walkEnable) Counter.cornerWalk = true;
		if (walkDisable) Counter.cornerWalk = false;
		Destroy (gameObject);
	}	
}
