/*
 * On Start, caches its Rigidbody and the Player-tagged transform, disables itself when there is no
 * Rigidbody, and sets working one second later.
 */
using UnityEngine;

public class RigidBodyFPSDrop : MonoBehaviour {
	Rigidbody body;
	Transform player;
	bool working;

	void Start () {
		body = GetComponent<Rigidbody> ();
		player = GameObject.FindGameObjectWithTag ("Player").transform;
		if (!body) {
			GetComponent<RigidBodyFPSDrop> ().enabled = false;
		}

		Invoke ("setWorking", 1f);
	}

	void FixedUpdate () {
	}

	void setWorking ()
	{
		working = true;
	}
}
