/*
 * Shows a joystick prefab where the first touch begins, using its screen pixel position with z 0.
 * When that touch ends, it destroys an object tagged "Single Joystick".
 */
using System;
using UnityEngine;

public class JoyStickInsantiate : MonoBehaviour {
	
	void Update () {
		
		if(Input.touchCount > 0){
			if(Input.GetTouch(0).phase == TouchPhase.Began)
				Instantiate( Resources.Load("Single Joystick"),new Vector3(Input.GetTouch(0).position.x,Input.GetTouch(0).position.y,0f),Quaternion.identity );
		}
		
		if(Input.touchCount > 0){
			if(Input.GetTouch(0).phase == TouchPhase.Ended)
			{
				GameObject inst = GameObject.FindWithTag("Single Joystick");
				if(inst != null)
					Destroy(inst.gameObject);
			}
		}
	}
}
