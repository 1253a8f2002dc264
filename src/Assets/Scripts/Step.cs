using UnityEngine;
using System.Collections;

public class Step : MonoBehaviour {
	
	public AudioClip[] walkSounds;
	public float audioStepLength = 0.3f;
	
	public IEnumerator Start () {
		CharacterController controller = GetComponent<CharacterController>();
		while (true) {
			//checks to see when the controller actually moves and when its grounded
			if(controller.isGrounded && controller.velocity.magnitude > 0.3f) {
				//play footstep audio		
				GetComponent<AudioSource>().clip = walkSounds[Random.Range(0, walkSounds.Length)];
				GetComponent<AudioSource>().Play();
				// Sets the gap between footsteps; while still or airborne the check repeats every
				// frame.
				yield return new WaitForSeconds(audioStepLength);
			}else {
				yield return null;
			}
		}
	}
}
