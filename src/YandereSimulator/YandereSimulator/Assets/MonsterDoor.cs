/*
 * Once the static flag is set, waits eleven seconds, briefly spikes screen grain if this object is
 * on screen, hides it and plays its sound, then destroys it two seconds later.
 */
using UnityEngine;
using System.Collections;

public class MonsterDoor : MonoBehaviour
{
	public static bool activate;

	void Update()
	{
		if (activate)
		{
			StartCoroutine(Begin());
		}
	}

	public IEnumerator Begin()
	{
		// Cleared before the first yield, so later Update calls do not start the sequence again.
		activate = false;
		yield return new WaitForSeconds(11);
		if (gameObject.GetComponent<Renderer>().isVisible)
		{
			NoiseEffect.grainIntensity = 2.5f;
		}
		gameObject.GetComponent<Renderer>().enabled = false;
		gameObject.GetComponent<Collider>().enabled = false;
		GetComponent<AudioSource>().Play();
		yield return new WaitForSeconds(0.05f);
		NoiseEffect.grainIntensity = 0.1f;
		yield return new WaitForSeconds(2);
		Destroy(gameObject);
	}
}
