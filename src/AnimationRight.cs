/*
 * On start, tweens this object's x position to 0.65 over 2 seconds.
 */
using UnityEngine;

public class AnimationRight : MonoBehaviour {
	
	void Start () {
	
		iTween.MoveTo(gameObject,iTween.Hash("x",0.65f,"time",2f));
	
	}
	
}
