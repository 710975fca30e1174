using UnityEngine;

public class PunchAnimation : MonoBehaviour {
	
	
	// Use this for initialization
	void Start () {
		// Shakes the scale on the y axis for one second when the object appears.
		iTween.ShakeScale(gameObject,iTween.Hash("y",-5f,"time",1));

	}
	

}
