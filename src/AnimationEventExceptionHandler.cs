/*
 * Empty receivers so the animation's swim-stroke events find a matching method.
 */
using UnityEngine;

public class AnimationEventExceptionHandler : MonoBehaviour {
	
	public void endSwimStroke(){
	
	}
	
	public void startSwimStroke(){
		
	}
}
