/*
 * Drives a monster through one of several sequences chosen by static flags (scare, die1, die2,
 * die3, ending) that other scripts set together with start. Update sees start, launches Begin, and
 * Begin clears start before its first yield, so each request starts only one run. Begin plays
 * horror audio, changes the lighter's range in timed steps, and in most branches ends by sending
 * the monster to (4,0,0), unless Death.already is set. While a flag stays set, Update turns the
 * monster toward playerPoint every frame and, in the die and ending modes, moves it forward at a
 * speed set for that mode.
 */
using UnityEngine;
using System.Collections;

public class Monster : MonoBehaviour {
	
	/// <summary>
	/// Shared with other scripts; a flag stays set until its branch in Begin finishes with
	/// Death.already false, so Update keeps acting on it until then.
	/// </summary>
	public static bool scare;
	public static bool start;
	public static bool die1;
	public static bool die2;
	public static bool die3;
	public static bool ending;
	
	/// <summary>
	/// Used only in die2: Begin switches it on and off so Update moves the monster in separate
	/// bursts rather than all the time.
	/// </summary>
	public bool walk;
	
	public AudioClip horror1;
	public AudioClip horror2;
	public AudioClip horror3;
	
	public GameObject playerPoint;
	
	public GameObject lighter;
	
	public GameObject deadZone;
	
	/// <summary>
	/// Static, so every Monster shares the one found last by name in Start.
	/// </summary>
	public static GameObject scareSource;
	
	public void Start () {
		scareSource = GameObject.Find("Scare Source");
	}
	
	public IEnumerator Begin () {
		start = false;
		if (scare) {
			lighter.GetComponent<Light>().range = 10;
			// The integer overload excludes the max, so this picks 0 or 1.
			int audioRandom = Random.Range(0,2);
			if (audioRandom == 0) {
				scareSource.GetComponent<AudioSource>().clip = horror1;
				scareSource.GetComponent<AudioSource>().PlayOneShot(horror1);
			} else if (audioRandom == 1) {
				scareSource.GetComponent<AudioSource>().clip = horror2;
				scareSource.GetComponent<AudioSource>().PlayOneShot(horror2);
			}
			yield return new WaitForSeconds (0.5f);
			// From 10 in 0.5 steps this ends at 2.5 after about 0.375 seconds.
			while (lighter.GetComponent<Light>().range > 2.75f) {
				lighter.GetComponent<Light>().range = lighter.GetComponent<Light>().range - 0.5f;
				yield return new WaitForSeconds (0.025f);
			}
			// Grain only spikes if some camera renders the monster; it is then moved to (4,0,0)
			// and the grain drops back after 0.05 seconds.
			if (gameObject.GetComponent<Renderer>().isVisible) {
				NoiseEffect.grainIntensity = 2.5f;
			}
			gameObject.transform.position = new Vector3(4, 0, 0);
			yield return new WaitForSeconds (0.05f);
			NoiseEffect.grainIntensity = 0.1f;
			scare = false;
		}
		if (die1) {
			deadZone.active = true;
			GetComponent<Animation>().Play();
			GetComponent<Animation>()["idle"].speed = 6;
			lighter.GetComponent<Light>().range = 1.25f;
			scareSource.GetComponent<AudioSource>().clip = horror2;
			scareSource.GetComponent<AudioSource>().PlayOneShot(horror2);
			yield return new WaitForSeconds (4.5f);
			Counter.Candle();
			// From 1.25 in 0.5 steps the range reaches 2.75 and stops there.
			while  (lighter.GetComponent<Light>().range < 2.75f) {
				lighter.GetComponent<Light>().range = lighter.GetComponent<Light>().range + 0.5f;
				yield return new WaitForSeconds (0.025f);
			}
			yield return new WaitForSeconds (2.5f);
			// If the player has died, the monster stays where it is and die1 stays set, so Update
			// keeps it turned to the player.
			if (!Death.already) {
				if (gameObject.GetComponent<Renderer>().isVisible) {
					NoiseEffect.grainIntensity = 2.5f;
				}
				gameObject.transform.position = new Vector3(4, 0, 0);
				yield return new WaitForSeconds (0.05f);
				NoiseEffect.grainIntensity = 0.1f;
				GetComponent<Animation>().Stop();
				if (deadZone != null) {
					deadZone.active = false;
				}
				die1 = false;
			}
			if (Death.already) {
				GetComponent<Animation>().Stop();
			}
		}
		if (die2) {
			deadZone.active = true;
			GetComponent<Animation>().Play();
			GetComponent<Animation>()["idle"].speed = 6;
			lighter.GetComponent<Light>().range = 1.25f;
			scareSource.GetComponent<AudioSource>().clip = horror2;
			scareSource.GetComponent<AudioSource>().PlayOneShot(horror2);
			// Each later block checks Death.already again, so the player's death freezes the
			// sequence at the step it has reached.
			yield return new WaitForSeconds (2.2f);
			if (!Death.already) {
				scareSource.GetComponent<AudioSource>().clip = horror1;
				scareSource.GetComponent<AudioSource>().PlayOneShot(horror1);
				// Runs alongside this coroutine: from 1.25 in steps of 1 it reaches 10.25 in about
				// 0.09 seconds, well inside the 0.5 second pause.
				StartCoroutine(LightMore());
				GetComponent<Animation>().Stop();
				yield return new WaitForSeconds (0.5f);
			}
			if (!Death.already) {
				// From 10.25 in 1.5 steps the range lands exactly on 1.25.
				StartCoroutine(LightLess());
				walk = true;
				GetComponent<Animation>().Play();
				yield return new WaitForSeconds (1.7f);
			}
			if (!Death.already) {
				walk = false;
				scareSource.GetComponent<AudioSource>().PlayOneShot(horror1);
				StartCoroutine(LightMore());
				GetComponent<Animation>().Stop();
				yield return new WaitForSeconds (0.5f);
			}
			if (!Death.already) {
				StartCoroutine(LightLess());
				walk = true;
				GetComponent<Animation>().Play();
				yield return new WaitForSeconds (1.7f);
			}
			if (!Death.already) {
				walk = false;
				scareSource.GetComponent<AudioSource>().PlayOneShot(horror1);
				StartCoroutine(LightMore());
				GetComponent<Animation>().Stop();
				yield return new WaitForSeconds (0.5f);
			}
			if (!Death.already) {
				// Brings the range back to 2.75 from whichever side it is on; from 10.25 in 0.5
				// steps it stops exactly at 2.75.
				if (lighter.GetComponent<Light>().range > 2.75f) {
					while (lighter.GetComponent<Light>().range > 2.75f) {
						lighter.GetComponent<Light>().range = lighter.GetComponent<Light>().range - 0.5f;
						yield return new WaitForSeconds (0.025f);
					}
				}
				if (lighter.GetComponent<Light>().range < 2.75f) {
					while (lighter.GetComponent<Light>().range < 2.75f) {
						lighter.GetComponent<Light>().range = lighter.GetComponent<Light>().range + 0.5f;
						yield return new WaitForSeconds (0.025f);
					}
				}
			}
			if (!Death.already) {
				if (gameObject.GetComponent<Renderer>().isVisible) {
					NoiseEffect.grainIntensity = 2.5f;
				}
				gameObject.transform.position = new Vector3(4, 0, 0);
				yield return new WaitForSeconds (0.05f);
				NoiseEffect.grainIntensity = 0.1f;
				GetComponent<Animation>().Stop();
				if (deadZone != null) {
					deadZone.active = false;
				}
				die2 = false;
			}
			if (Death.already) {
				GetComponent<Animation>().Stop();
			}
		}
		if (die3) {
			deadZone.active = true;
			GetComponent<Animation>().Play();
			GetComponent<Animation>()["idle"].speed = 6;
			scareSource.GetComponent<AudioSource>().clip = horror2;
			scareSource.GetComponent<AudioSource>().PlayOneShot(horror2);
			// Unlike die1 and die2, the lighter's range is left unchanged here.
			yield return new WaitForSeconds (14);
			if (!Death.already) {
				if (gameObject.GetComponent<Renderer>().isVisible) {
					NoiseEffect.grainIntensity = 2.5f;
				}
				gameObject.transform.position = new Vector3(4, 0, 0);
				yield return new WaitForSeconds (0.05f);
				NoiseEffect.grainIntensity = 0.1f;
				GetComponent<Animation>().Stop();
				if (deadZone != null) {
					deadZone.active = false;
				}
				die3 = false;
			}
			if (Death.already) {
				GetComponent<Animation>().Stop();
			}
		}
		// Nothing here clears ending, so Update keeps moving the monster toward the player.
		if (ending) {
			Death.ending = true;
			yield return new WaitForSeconds (0.001f);
			if (gameObject.GetComponent<Renderer>().isVisible) {
				NoiseEffect.grainIntensity = 2.5f;
			}
			yield return new WaitForSeconds (0.05f);
			NoiseEffect.grainIntensity = 0.1f;
			deadZone.active = true;
			GetComponent<Animation>().Play();
			GetComponent<Animation>()["idle"].speed = 6;
			if (Death.already) {
				GetComponent<Animation>().Stop();
			}
		}
	}
	
	public void Update () {
		if (scare) {
			gameObject.transform.LookAt(playerPoint.transform);
		}
		if (die1) {
			gameObject.transform.LookAt(playerPoint.transform);
			if (!Death.already) {
				// Units per second, scaled by frame time so speed does not depend on frame rate.
				gameObject.transform.Translate(Vector3.forward * 0.55f * Time.deltaTime);
			}
		}
		if (die2) {
			gameObject.transform.LookAt(playerPoint.transform);
			if (!Death.already && walk) {
				gameObject.transform.Translate(Vector3.forward * Time.deltaTime * 1.7f);
			}
		}
		if (die3) {
			gameObject.transform.LookAt(playerPoint.transform);
			if (!Death.already) {
				gameObject.transform.Translate(Vector3.forward * 0.45f * Time.deltaTime);
			}
		}
		if (ending) {
			gameObject.transform.LookAt(playerPoint.transform);
			if (!Death.already) {
				gameObject.transform.Translate(Vector3.forward * 0.55f * Time.deltaTime);
			}
		}
		// Checked after the movement; Begin clears start synchronously on this same frame.
		if (start) {
		StartCoroutine(Begin());
		}
	}
	
	public IEnumerator LightMore() {
		while  (lighter.GetComponent<Light>().range < 10) {
			lighter.GetComponent<Light>().range = lighter.GetComponent<Light>().range + 1;
			yield return new WaitForSeconds (0.01f);
		}
	}
	
	public IEnumerator LightLess() {
		while (lighter.GetComponent<Light>().range > 1.25f) {
			lighter.GetComponent<Light>().range = lighter.GetComponent<Light>().range - 1.5f;
			yield return new WaitForSeconds (0.005f);
		}
	}
	
	public IEnumerator LightMoreEnd() {
		while  (lighter.GetComponent<Light>().range < 10) {
			lighter.GetComponent<Light>().range = lighter.GetComponent<Light>().range + 1;
			yield return new WaitForSeconds (0.01f);
		}
	}
	
	public IEnumerator LightLessEnd() {
		// From 10 in 1.5 steps this stops at 4, the first value not above 5.
		while (lighter.GetComponent<Light>().range > 5) {
			lighter.GetComponent<Light>().range = lighter.GetComponent<Light>().range - 1.5f;
			yield return new WaitForSeconds (0.005f);
		}
	}
}
