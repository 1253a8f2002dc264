// Stand-in for Standard Assets' NoiseEffect, the film grain that the renderer draws over the camera:
// only the grain's strength, which the scripts set.
using UnityEngine;

public class NoiseEffect : MonoBehaviour {
	public static float grainIntensity = 0.1f;
}
