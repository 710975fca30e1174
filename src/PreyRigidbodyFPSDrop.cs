/*
 * Adds a RigidBodyFPSDrop to every object under this one that has a Rigidbody, this object
 * included.
 */
using UnityEngine;

public class PreyRigidbodyFPSDrop : MonoBehaviour {
	Rigidbody[] bodies;

	void Start () {
		bodies = GetComponentsInChildren<Rigidbody> ();
		for (int i = 0; i < bodies.Length; i++) {
			bodies [i].gameObject.AddComponent<RigidBodyFPSDrop> ();
		}
	}
}
