/*
 * Ends a run. The first trigger entry sets already, so later entries do nothing until a reset.
 * Three seconds later NewGame clears the statics, and the title or stairs level loads.
 */
using UnityEngine;
using System.Collections;

public class Death : MonoBehaviour {

	public static bool already;
	public static bool ending;

	public void OnTriggerEnter (){
		if (!already) {
			already = true;
			StartCoroutine(Restart());
		}
	}

	public IEnumerator Restart (){
		yield return new WaitForSeconds (3);
		// Read before NewGame, because NewGame clears ending.
		bool menu = ending;
		NewGame();
		if (menu) Application.LoadLevel(0);
		else Application.LoadLevel(1);
	}

	// Puts the run's static state back as for a new game.
	public static void NewGame (){
		Counter.floor = 0;
		Counter.scareTimer = 0;
		Counter.monsterTimer = 0;
		Counter.mistTimer = 0;
		Counter.stepTimer = 0;
		Counter.cornerWalk = false;
		Monster.scare = Monster.start = Monster.die1 = Monster.die2 = Monster.die3 = Monster.ending = false;
		Mist.scare = Mist.start = Mist.corner = Mist.cornerExit = Mist.pitfall = false;
		Mist.canPlay = true;
		already = ending = false;
	}
}
