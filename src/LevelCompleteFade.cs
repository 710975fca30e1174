/*
 * Fades a CanvasGroup in from 0.078 and then destroys the object tagged LevelComplete.
 */
using UnityEngine;

public class LevelCompleteFade : MonoBehaviour {
	
	void Start () {
		
		GetComponent<CanvasGroup>().alpha = 0.078f;
	}
	
	void Update () {
		
		if(GetComponent<CanvasGroup>().alpha < 1.0f)
			GetComponent<CanvasGroup>().alpha += GetComponent<CanvasGroup>().alpha * Time.deltaTime * 2.5f;
		else
			Destroy(GameObject.FindWithTag("LevelComplete"));
	}
}
