/*
 * Sets per-layer cull distances on the main camera: layers 8 to 10 are fixed, and layer 12 is
 * shorter on devices with under 1600 MB of memory.
 */
using UnityEngine;

public class OcclusionController : MonoBehaviour {
	void Start () {
		// Entries left at 0 use the camera's far clip distance.
		float[] distances = new float[32];

		distances [8] = 140f;
		distances [9] = 220f;
		distances [10] = 220f;
		if (SystemInfo.systemMemorySize < 1600)
		{
			distances [12] = 30f;
		}else{
			distances [12] = 50f;
		}

		Camera.main.layerCullDistances = distances;
	}
}
