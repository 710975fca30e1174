/*
 * Blinks the assigned image by cross-fading its alpha to 1 and then to 0, each over 1 second.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class ImageFader : MonoBehaviour {
	
	public Image img;
	
	// Use this for initialization
	void Start () {
		StartCoroutine(Fade());
	}
	
	private IEnumerator Fade(){
		
		// Loops forever; the pulse continues while the coroutine's object stays active.
		while(true){
			img.CrossFadeAlpha(1.0f, 1.0f, false);	
		yield return new WaitForSeconds(1f);
	
		img.CrossFadeAlpha(0f, 1f, false);
		yield return new WaitForSeconds(1f);
		}
	}
}
