/*
 * Each frame, turns to face the object tagged MainCamera and creeps toward it at a speed scaled by
 * Time.timeScale.
 */
using UnityEngine;

public class Glimpse : MonoBehaviour {

	public GameObject player;

	public void Start (){
		player = GameObject.FindGameObjectWithTag("MainCamera");
	}

	public void Update () {
		transform.LookAt(player.transform);
		transform.Translate(Vector3.forward * Time.timeScale * .0021f);
	}
}
