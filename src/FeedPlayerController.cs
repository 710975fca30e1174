/*
 * Pulses a CanvasGroup's alpha while startFade is true, and holds it at 0 otherwise.
 */
using UnityEngine;

public class FeedPlayerController : MonoBehaviour {
	
	bool fadein;
	bool fadeout;
	public  bool startFade;
	float fadeFactor = 0.8f;
	
	CanvasGroup canvas_group;
	
	void Start () {
		
		canvas_group = GetComponent<CanvasGroup>();
		fadein = true;
	}
	
	void Update () {
		
		if(startFade)
		{
			// Alpha moves at 0.8 per second between roughly 0.2 and 0.8, so one half-cycle takes
			// about 0.75 seconds.
			if(fadeout)
			{
				canvas_group.alpha -= Time.deltaTime * fadeFactor;
				fadein = false;
				if(canvas_group.alpha < 0.2f)
				{
					fadein = true;
					fadeout = false;
				}
			}else{
			
				canvas_group.alpha += Time.deltaTime * fadeFactor;
				fadeout = false;
				if(canvas_group.alpha > 0.8f)
				{
					fadeout = true;
					fadein = false;
				}
			}
		}else{
		
			canvas_group.alpha = 0;
		}
	}
}
