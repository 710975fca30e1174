/*
 * Restores normal time flow by setting Time.timeScale back to 1.
 */
using UnityEngine;

public class Resume : MonoBehaviour {
	public void resumeGame()
	{
		Time.timeScale = 1;
	}
}
