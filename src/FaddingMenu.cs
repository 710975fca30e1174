/*
 * Fades an overlay image in and out: Start hides it, FadeIn shows it and raises alpha to 1, then
 * timed Invoke calls fade it out and deactivate it.
 */
using UnityEngine;
using UnityEngine.UI;


public class FaddingMenu : MonoBehaviour {
	
	public GameObject FadingImage;
	
	// Use this for initialization
	void Start () { 
       FadingImage.GetComponent<Image>().enabled = true;
       // A zero duration sets alpha to 0 at once, so the image is already transparent for the next
       // FadeIn.
       FadingImage.GetComponent<Image>().CrossFadeAlpha(0,0, true);
       FadingImage.SetActive(false);
       Variables.GamePlayPostImage = false;
	}
	
	// Update is called once per frame
	 void Update () {
       
	 }
	
	 public void FadeIn()
     {     FadingImage.SetActive(true);
           FadingImage.GetComponent<Image>().CrossFadeAlpha(0, 0, true);
           FadingImage.GetComponent<Image>().CrossFadeAlpha(1, 0.5f, true);
           // A delay of 1.1 s covers the 0.5 s fade-in and then holds the image for 0.6 s.
           Invoke("FadeOut",1.1f);
     }

     void FadeOut()
     {
           FadingImage.GetComponent<Image>().CrossFadeAlpha(0, 0.5f, true);
           // A delay of 0.6 s outlasts the 0.5 s fade-out, so the image is deactivated only once
           // it is transparent.
           Invoke("Disable",0.6f);
     }
	 void Disable() {
	 FadingImage.SetActive(false);
	 }

	
}
