/*
 * Tweens this object vertically: slides in from y 1 when opened, and out toward y 3 when closed,
 * each over 2 seconds.
 */
using UnityEngine;

public class AnimationDown : MonoBehaviour {
	
	void Start () {
	
		// An object named AnimalDescriptionPanel skips the automatic slide-in; only an explicit
		// OpenAnimate call moves it.
		if(this.gameObject.name != "AnimalDescriptionPanel")
			OpenAnimate();
	}
	
	public void OpenAnimate(){
	
		iTween.MoveFrom(gameObject,iTween.Hash("y",1f,"time",2f));	
	}
	
	public void CloseAnimate(){
	
		iTween.MoveTo(gameObject, iTween.Hash("y",3f,"time",2f));	
	}
}
