/*
 * Logs the name of every object this one collides with, as an error-level message.
 */
using UnityEngine;

public class CheckCollision : MonoBehaviour {
	
	void Start () {
		
	}
	
	void Update () {
		
	}

	
	void OnCollisionEnter(Collision collisionInfo) {
		Debug.LogError(collisionInfo.gameObject.name);
	}
}
