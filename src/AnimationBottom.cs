/*
 * Tweens the object from a y of 100 back to its placed position over one second when it starts.
 */
using UnityEngine;

 
 public class AnimationBottom : MonoBehaviour {
	
	// Use this for initialization
	void Start () { 
		if(SingeltonBase<GameManager>.Instance.GetCurrentGameState()==GameManager.GameState.LEVELSELECTIONMENU){ 
			iTween.MoveFrom(gameObject,iTween.Hash("y",100f,"time",1f));
		}else{ 
		iTween.MoveFrom(gameObject,iTween.Hash("y",100f,"time",1f));
		}
		
		 
	}
	
	
}
