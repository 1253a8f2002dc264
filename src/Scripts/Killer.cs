/*
 * One-shot trigger that, when the shared monster timer is zero, moves the Monster-tagged object to
 * point, raises the matching static Monster flag and Monster.start, and rerolls the timer for the
 * kill variants.
 */
using UnityEngine;

public class Killer : MonoBehaviour {

	public static int monsterRandom;
	public static GameObject monster;
	public GameObject point;
	public bool kill1;
	public bool kill2;
	public bool kill3;
	public bool end;
	public GameObject wall;

	public void OnTriggerEnter (){
		monster = GameObject.FindGameObjectWithTag("Monster");
		// A kill3 trigger entered while the timer is still running only removes the wall.
		if (kill3) if (Counter.monsterTimer != 0) Destroy(wall);
		if (Counter.monsterTimer == 0) {
			if (kill1) {
				monster.transform.position = point.transform.position;
				Monster.die1 = true;
				Monster.start = true;
				Counter.monsterTimer = Random.Range(100, 180);
			}
			if (kill2) {
				monster.transform.position = point.transform.position;
				Monster.die2 = true;
				Monster.start = true;
				Counter.monsterTimer = Random.Range(100, 190);
			}
			if (kill3) {
				monster.transform.position = point.transform.position;
				Monster.die3 = true;
				Monster.start = true;
				MonsterDoor.activate = true;
				Counter.monsterTimer = Random.Range(100, 200);
			}
			if (end) {
				monster.transform.position = point.transform.position;
				wall.active = true;
				Monster.ending = true;
				Monster.start = true;
			}
		}
		// Destroyed on every entry, so a trigger that the timer blocked does not fire again.
		Destroy (gameObject);
	}
}
