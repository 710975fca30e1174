/*
 * Waits 3 seconds after start, then enables the camera's TranslateObject component.
 */
using UnityEngine;

public class MainMenuCameraController : MonoBehaviour {
	
	void Start () {
	
		Invoke("animate",3);
	}
	
	void Update () {
	
	}
	
	private void animate(){
		
		GetComponent<TranslateObject>().enabled = true;
	}
}
