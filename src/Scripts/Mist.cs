/*
 * Drives the mist from static flags that triggers set. A raised start flag makes Update launch the
 * Begin coroutine, which plays the one-time part of the scare, corner, corner-exit or pitfall
 * sequence. Update keeps the continuous facing and movement toward playerPoint going each frame.
 * Start looks up both audio source objects by name.
 */
using UnityEngine;
using System.Collections;

public class Mist : MonoBehaviour {

	public static bool scare;
	public static bool start;
	public static bool corner;
	public static bool cornerExit;
	public static bool pitfall;
	public bool walk;
	public AudioClip horror1;
	public AudioClip horror2;
	public static bool canPlay = true;
	public GameObject playerPoint;
	public GameObject deadZone;
	public static GameObject scareSource;
	public static GameObject mistSource;

	public void Start(){
		scareSource = GameObject.Find("Scare Source");
		mistSource = GameObject.Find("Mist Source");
	}

	public IEnumerator Begin (){
		// Cleared before the first yield so the next Update does not launch a second coroutine.
		start = false;
		if (scare) {
			int audioRandom = Random.Range(0, 2);
			// Integer ranges: the wait is 5 to 19 seconds, and audioRandom is 0 or 1.
			yield return new WaitForSeconds (Random.Range(5, 20));
			if (GetComponent<Renderer>().isVisible) {
				transform.Translate(Vector3.forward);
				if (audioRandom == 0){
					scareSource.GetComponent<AudioSource>().clip = horror1;
					scareSource.GetComponent<AudioSource>().PlayOneShot(horror1);
				}else if (audioRandom == 1) {
					scareSource.GetComponent<AudioSource>().clip = horror2;
					scareSource.GetComponent<AudioSource>().PlayOneShot(horror2);
				}
			}
			yield return new WaitForSeconds (2);
			if (GetComponent<Renderer>().isVisible) NoiseEffect.grainIntensity = 2.5f;
			// Hides the mist at (5, 0, 0), and the grain spike lasts 0.05 seconds.
			transform.position = new Vector3(5, 0, 0);
			yield return new WaitForSeconds (.05f);
			NoiseEffect.grainIntensity = .1f;
			scare = false;
		}
		if (corner) {
			deadZone.active = true;
			mistSource.GetComponent<AudioSource>().Play();
		}
		if (cornerExit){
			deadZone.active = false;
			mistSource.GetComponent<AudioSource>().Stop();
			corner = false;
			cornerExit = false;
		}
		if (pitfall) {
			deadZone.active = true;
			scareSource.GetComponent<AudioSource>().clip = horror2;
		}
	}

	public void Update () {
		if (scare) transform.LookAt(playerPoint.transform);
		if (corner)
		if (!Death.already) {
			transform.LookAt(playerPoint.transform);
			// Only advances while off screen and while cornerWalk is set, at 0.7 units per second.
			if (!GetComponent<Renderer>().isVisible)
			if(Counter.cornerWalk) transform.Translate(Vector3.forward * .7f * Time.deltaTime);
		}
		if (pitfall)
		if (!Death.already) {
			transform.LookAt(playerPoint.transform);
			transform.Translate(Vector3.forward * .55f * Time.deltaTime);
			// canPlay is static and is cleared here, so the sound and grain burst fire once until
			// something sets it back.
			if (GetComponent<Renderer>().isVisible) if (canPlay) {
				scareSource.GetComponent<AudioSource>().PlayOneShot(horror2);
				NoiseEffect.grainIntensity = 2;
				canPlay = false;
			}
		}
		if (start) StartCoroutine(Begin());
	}
}
