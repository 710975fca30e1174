/*
 * Moves the whale backward along its own forward axis at one unit per second.
 */
using UnityEngine;

public class MainMenuWhaleController : MonoBehaviour {

	void Start () {
	
	}
	
	void Update () {
		
		transform.Translate(-Vector3.forward*Time.deltaTime);
	}
}
