/*
 * Moves this object's local x and y in a head-bob wave around the rest position captured in Awake,
 * scaled by how much movement input there is. Each frame, touch pad and keyboard axes are combined
 * into a weight from 0 to 1 that blends the rest position with the wave position. The z value is
 * left unchanged.
 */
using System;
using UnityEngine;
[Serializable]
public class Bobber : MonoBehaviour
{
	// Headbob
	public bool headBobEnabled = true;
	public Vector2 headBobDistance;
	public float headBobSpeed = 5.0f;
	public Joystick moveTouchPad;
	Vector3 initialLocalPos = Vector3.zero;
	Transform t;
	public virtual void Start ()
	{
	}

	public virtual void Awake ()
	{
		t = transform;
		initialLocalPos = t.localPosition;
	}

	public virtual void  Update ()
	{
		if (headBobEnabled) {
			// Weighing headbob depending on if we're walking or just standing still
			float weighting = 1;
			// The touch pad value wins, and the keyboard axis is used only when the pad reads
			// exactly zero.
			float speed = moveTouchPad.position.y;
			if (speed==0) speed = Input.GetAxis("Vertical");
			float vWeight = Mathf.Abs(speed);
			speed = moveTouchPad.position.x;
			if (speed==0) speed = Input.GetAxis("Horizontal");
			// For example, vertical 0.8 and horizontal 0.5 give min(1, 1.3) = 1, which is full
			// bob.
			float movement = Mathf.Min(weighting, vWeight + Mathf.Abs(speed));
			
			// Headbob calculations
			float xWavePos = initialLocalPos.x + headBobDistance.x * Mathf.Sin(Time.time * headBobSpeed + Mathf.PI/2);
			float xPos = initialLocalPos.x * (1-movement) + xWavePos * movement;
			// Vertical bob runs at twice the side-sway frequency, and the side sway is shifted a
			// quarter cycle.
			float yWavePos = initialLocalPos.y + headBobDistance.y * Mathf.Sin(Time.time * 2 * headBobSpeed);
			float yPos = initialLocalPos.y * (1-movement) + yWavePos * movement;  
			
			// Moving the head bob transform
			t.localPosition = new Vector3(xPos, yPos, t.localPosition.z);
		}
	}
	public virtual void  Main ()
	{
	}
}
