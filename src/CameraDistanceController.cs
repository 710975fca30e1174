/*
 * Eases the shared camera distance toward upperVal while the player's animator reports movement,
 * and back toward lowerVal when it is idle, at one unit per second.
 */
using UnityEngine;

public class CameraDistanceController : MonoBehaviour {
	
	private Animator playerAnim;
	
	public float upperVal;
	public float lowerVal;
	
	void Start () {
		playerAnim = GameObject.FindGameObjectWithTag("Player").GetComponent<Animator>();	
	}
	
	void Update () {
		
		if(playerAnim.GetFloat("MovementFactor") > 0.01f)
		{
			// The check happens before the step, so the value can pass a bound by one frame's
			// delta.
			if(Variables.cameraDistance < upperVal)
				Variables.cameraDistance += Time.deltaTime;
		}else{
		
			if(Variables.cameraDistance > lowerVal)
				Variables.cameraDistance -= Time.deltaTime;
		}
	}
}
