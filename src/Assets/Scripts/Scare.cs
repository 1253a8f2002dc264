/*
 * Any collider entering the trigger destroys it; if Counter.scareTimer is zero, the monster first
 * moves to point, starts a scare, and the timer becomes 100–139.
 */
using UnityEngine;

public class Scare : MonoBehaviour {
	
	public static int scareRandom;
	
	public static GameObject monster;
	
	public GameObject point;
	
	public void OnTriggerEnter () {
		monster = GameObject.FindGameObjectWithTag("Monster");
		scareRandom = Random.Range(0, 1);
		if (scareRandom == 0 && Counter.scareTimer == 0) {
			monster.transform.position = point.transform.position;
			Monster.scare = true;
			Monster.start = true;
			Counter.scareTimer = Random.Range(100, 140);
		}
		Destroy(gameObject);
	}
}
