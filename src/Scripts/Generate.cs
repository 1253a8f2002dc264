/*
 * Builds an endless chain of level pieces. Each piece's Start advances the shared Counter.floor
 * and sets its sign text. Update then waits for the player to come within distance of the exit
 * point, spawns one prefab there from Resources and disables itself. Segment prefabs are turned
 * 180 degrees on odd floors, and once the floor passes 100 only the Ending prefab is spawned.
 */
using UnityEngine;
using System.Collections;

public class Generate : MonoBehaviour {

	public GameObject player;
	/// <summary>
	/// Source characters for the random two-character signs past floor 100; Random.Range(0, Length)
	/// picks an index from 0 to 25 here and from 0 to 9 in numbers.
	/// </summary>
	public static string alphabet = "ABCDEFGHIJKLMNOPQRSTUVWXYZ";
	public static string numbers = "1234567890";
	public GameObject point;
	public GameObject sign;
	public GameObject radioSource;
	public GameObject face1;
	public GameObject face2;
	public GameObject loudstep;
	/// <summary>
	/// Radius around point within which the player triggers the next spawn, checked with
	/// Vector3.Distance on every frame of Update.
	/// </summary>
	public float distance;

	public IEnumerator Start (){
		// Replaces any player set in the Inspector; GameObject.Find returns null when no object
		// named Player exists, and Update reads this reference's position.
		player = GameObject.Find("Player");
		// Checked before the increment below, so the radio plays as the pieces for floors 7 and 9
		// start.
		if (Counter.floor == 6 || Counter.floor == 8) Counter.RadioPlay();
		Counter.floor++;
		// Entrance pieces keep their own sign text; other pieces show the new floor negated, so
		// floor 12 reads -12.
		if (gameObject.name != "Entrance") sign.GetComponent<TextMesh>().text = "-" + Counter.floor;
		// Runs after the line above, so it also overrides the sign of an Entrance piece.
		if (Counter.floor == 13) sign.GetComponent<TextMesh>().text = "NIL";
		if (Counter.floor > 15 && Counter.floor <= 100) {
			// The integer upper bound is exclusive, so values 0 to 50 give a 1 in 51 chance of
			// showing stop on floors 16 to 100.
			int textRandom = Random.Range(0, 51);
			if (textRandom == 25) sign.GetComponent<TextMesh>().text = "stop";
		}
		else if (Counter.floor > 100) {
			int randomize = Random.Range(0, 2);
			// Adding an empty string turns the concatenation into string building; two chars added
			// directly would give their integer sum. The result is a letter-digit pair such as A7,
			// or a digit-letter pair in the branch below.
			if (randomize == 0) sign.GetComponent<TextMesh>().text = alphabet[Random.Range(0, alphabet.Length)] + "" + numbers[Random.Range(0, numbers.Length)];
			else if (randomize == 1) sign.GetComponent<TextMesh>().text = numbers[Random.Range(0, numbers.Length)] + "" + alphabet[Random.Range(0, alphabet.Length)];
		}
		// Only a Hallway clone schedules loud steps, and only while stepTimer is zero, so a
		// pending timer blocks a new one.
		if (Counter.stepTimer == 0 && Counter.floor > 25 && gameObject.name == "Hallway(Clone)") {
			// One chance in four; the timer is then set to a value from 100 to 199.
			int loudRandom = Random.Range(0, 4);
			if (loudRandom == 0) {
				loudstep.active = true;
				Counter.stepTimer = Random.Range(100, 200);
			}
		}
		yield return new WaitForSeconds (.4f);
	}

	public void Update (){
		// Runs on every frame until a spawn method clears enabled, so each piece spawns a single
		// successor unless it is re-enabled.
		if (Vector3.Distance(player.transform.position, point.transform.position) < distance) {
			// Counter.floor here already includes Start's increment; above 100 the chain ends with
			// the Ending prefab instead of a random segment.
			if (Counter.floor > 100) Ending();
			else {
				// Fourteen segment methods, each equally likely to be drawn; adding a method to
				// this array adds it to the draw.
				System.Action[] segments = {Hallway, Big, Corner, Forked, ForkedVariant, HallwayJunction, HallwayWindowed, Maze, HallwayClose, HallwayScare1, HallwayScare2, HallwayKill1, HallwayKill2, HallwayKill3};
				segments[Random.Range(0, segments.Length)]();
			}
		}
	}

	public void Hallway (){
		// Every segment method follows the same steps: load the named prefab from Resources, move
		// it to point, turn it 180 degrees about y on odd floors (floor 17 turns, floor 18 does
		// not), then disable this component.
		GameObject hallway = (GameObject) Instantiate(Resources.Load("Hallway"));
		hallway.transform.position = point.transform.position;
		if (Counter.floor % 2 == 1) {
			Vector3 euler = hallway.transform.localEulerAngles;
			euler.y = 180;
			hallway.transform.localEulerAngles = euler;
		}
		// Without this, Update would spawn another piece on every frame while the player stays in
		// range.
		enabled = false;
	}
	
	public void Big (){
		GameObject big = (GameObject) Instantiate(Resources.Load("Big"));
		big.transform.position = point.transform.position;
		if (Counter.floor % 2 == 1) {
			Vector3 euler = big.transform.localEulerAngles;
			euler.y = 180;
			big.transform.localEulerAngles = euler;
		}
		enabled = false;
	}

	public void Corner (){
		GameObject corner = (GameObject) Instantiate(Resources.Load("Corner"));
		corner.transform.position = point.transform.position;
		if (Counter.floor % 2 == 1) {
			Vector3 euler = corner.transform.localEulerAngles;
			euler.y = 180;
			corner.transform.localEulerAngles = euler;
		}
		enabled = false;
	}

	public void Forked (){
		GameObject forked = (GameObject) Instantiate(Resources.Load("Forked"));
		forked.transform.position = point.transform.position;
		if (Counter.floor % 2 == 1) {
			Vector3 euler = forked.transform.localEulerAngles;
			euler.y = 180;
			forked.transform.localEulerAngles = euler;
		}
		enabled = false;
	}

	public void ForkedVariant (){
		GameObject forkedV = (GameObject) Instantiate(Resources.Load("Forked_Variant"));
		forkedV.transform.position = point.transform.position;
		if (Counter.floor % 2 == 1) {
			Vector3 euler = forkedV.transform.localEulerAngles;
			euler.y = 180;
			forkedV.transform.localEulerAngles = euler;
		}
		enabled = false;
	}

	public void HallwayJunction (){
		GameObject hallwayJunction = (GameObject) Instantiate(Resources.Load("Hallway_Junction"));
		hallwayJunction.transform.position = point.transform.position;
		if (Counter.floor % 2 == 1) {
			Vector3 euler = hallwayJunction.transform.localEulerAngles;
			euler.y = 180;
			hallwayJunction.transform.localEulerAngles = euler;
		}
		enabled = false;
	}

	public void HallwayWindowed (){
		GameObject hallwayWin = (GameObject) Instantiate(Resources.Load("Hallway_Windowed"));
		hallwayWin.transform.position = point.transform.position;
		if (Counter.floor % 2 == 1) {
			Vector3 euler = hallwayWin.transform.localEulerAngles;
			euler.y = 180;
			hallwayWin.transform.localEulerAngles = euler;
		}
		enabled = false;
	}

	public void Maze (){
		GameObject maze = (GameObject) Instantiate(Resources.Load("Maze"));
		maze.transform.position = point.transform.position;
		if (Counter.floor % 2 == 1) {
			Vector3 euler = maze.transform.localEulerAngles;
			euler.y = 180;
			maze.transform.localEulerAngles = euler;
		}
		enabled = false;
	}

	public void HallwayClose (){
		GameObject hallwayClose = (GameObject) Instantiate(Resources.Load("Hallway_Close"));
		hallwayClose.transform.position = point.transform.position;
		if (Counter.floor % 2 == 1) {
			Vector3 euler = hallwayClose.transform.localEulerAngles;
			euler.y = 180;
			hallwayClose.transform.localEulerAngles = euler;
		}
		enabled = false;
	}

	public void HallwayScare1 (){
		GameObject hallwayScare = (GameObject) Instantiate(Resources.Load("Hallway_Scare1"));
		hallwayScare.transform.position = point.transform.position;
		if (Counter.floor % 2 == 1) {
			Vector3 euler = hallwayScare.transform.localEulerAngles;
			euler.y = 180;
			hallwayScare.transform.localEulerAngles = euler;
		}
		enabled = false;
	}

	public void HallwayScare2 (){
		GameObject hallwayScare = (GameObject) Instantiate(Resources.Load("Hallway_Scare2"));
		hallwayScare.transform.position = point.transform.position;
		if (Counter.floor % 2 == 1) {
			Vector3 euler = hallwayScare.transform.localEulerAngles;
			euler.y = 180;
			hallwayScare.transform.localEulerAngles = euler;
		}
		enabled = false;
	}

	public void HallwayKill1 (){
		GameObject hallwayKill = (GameObject) Instantiate(Resources.Load("Hallway_Kill1"));
		hallwayKill.transform.position = point.transform.position;
		if (Counter.floor % 2 == 1) {
			Vector3 euler = hallwayKill.transform.localEulerAngles;
			euler.y = 180;
			hallwayKill.transform.localEulerAngles = euler;
		}
		enabled = false;
	}

	public void HallwayKill2 (){
		GameObject hallwayKill = (GameObject) Instantiate(Resources.Load("Hallway_Kill2"));
		hallwayKill.transform.position = point.transform.position;
		if (Counter.floor % 2 == 1) {
			Vector3 euler = hallwayKill.transform.localEulerAngles;
			euler.y = 180;
			hallwayKill.transform.localEulerAngles = euler;
		}
		enabled = false;
	}

	public void HallwayKill3 (){
		GameObject hallwayKill = (GameObject) Instantiate(Resources.Load("Hallway_Kill3"));
		hallwayKill.transform.position = point.transform.position;
		if (Counter.floor % 2 == 1) {
			Vector3 euler = hallwayKill.transform.localEulerAngles;
			euler.y = 180;
			hallwayKill.transform.localEulerAngles = euler;
		}
		enabled = false;
	}

	public void Ending (){
		// Follows the same steps as the segment methods and is reached only from Update once the
		// floor exceeds 100.
		GameObject ending = (GameObject) Instantiate(Resources.Load("Ending"));
		ending.transform.position = point.transform.position;
		if (Counter.floor % 2 == 1) {
			Vector3 euler = ending.transform.localEulerAngles;
			euler.y = 180;
			ending.transform.localEulerAngles = euler;
		}
		enabled = false;
	}
}
