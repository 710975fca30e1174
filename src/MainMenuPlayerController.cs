/*
 * After a 3-second delay, switches the animator to walking and enables TranslateObject so the
 * player starts moving.
 */
using UnityEngine;

public class MainMenuPlayerController : MonoBehaviour {
	
	void Start () {
		
		Invoke("startWalk",3);
	}
	
	void Update () {
		
	}
	
	private void startWalk(){
		
		GetComponent<Animator>().SetBool("IsWalk",true);
		GetComponent<TranslateObject>().enabled = true;
	}
}
