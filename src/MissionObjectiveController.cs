/*
 * Shows the current mission's prey count on a UI text, then fades the whole panel out through its
 * CanvasGroup. Start schedules setStartFade five seconds ahead with Invoke, and Update sees the
 * flag and launches the roughly six-second fade coroutine.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class MissionObjectiveController : MonoBehaviour
{
	public Text mission_objective_text;
	bool startFade=false;
	CanvasGroup canvasGroup;

	void Start ()
	{
		if (UserPrefs.isSound == true) {
			SoundManager.Instance.UnMuteMusic ();
		}

		// A count of 1 gets the singular word; every other value, 0 included, gets the plural.
		if (Variables.currentMissionCount == 1) {
			mission_objective_text.text = Variables.currentMissionCount.ToString () + " prey";
		} else {
			mission_objective_text.text = Variables.currentMissionCount.ToString () + " preys";
		}
		
		canvasGroup = GetComponent<CanvasGroup>();

		Invoke ("setStartFade", 5f);
	}

	void Update ()
	{
		if (startFade==true) {
			// Cleared so the fade starts once.
			startFade = false;
			StartCoroutine (FadeTo (0f, 6f));
		}
	}

	void setStartFade ()
	{
		startFade = true;
	}
	
	private IEnumerator FadeTo(float aValue, float aTime){
		float t = 0.0f;
		// t rises by deltaTime / aTime, so with aTime 6 the loop runs about six seconds. Each pass
		// lerps from the already-lowered alpha, so the fade moves faster than a straight line.
		while (t < 1.0f){
			float alpha = canvasGroup.alpha;
			alpha = Mathf.Lerp(alpha, aValue, t);
			canvasGroup.alpha = alpha;
			yield return null;
			
			t += Time.deltaTime / aTime;
		}    
	}
}
