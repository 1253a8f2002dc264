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
		Counter.floor = 0;
		Counter.scareTimer = 0;
		Counter.monsterTimer = 0;
		Counter.mistTimer = 0;
		Counter.stepTimer = 0;
		Counter.cornerWalk = false;
		Monster.scare = Monster.start = Monster.die1 = Monster.die2 = Monster.die3 = Monster.ending = false;
		Mist.scare = Mist.start = Mist.corner = Mist.cornerExit = Mist.pitfall = false;
		Mist.canPlay = true;
		already = false;
		if (ending) {
			ending = false;
			Application.LoadLevel(0);
		}
		else Application.LoadLevel(1);
	}
}
