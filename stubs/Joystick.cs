// Stand-in for Standard Assets' Joystick, the on-screen touch pad (a device): only its position, which the host sets.
using UnityEngine;

public class Joystick : MonoBehaviour {
	public Vector2 position;
}
