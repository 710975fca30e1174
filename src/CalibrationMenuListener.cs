/*
 * On the first click, stores the current sideways tilt as the player's accelerometer reference,
 * then shows 3, 2, 1 a second apart and destroys this menu.
 */
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class CalibrationMenuListener : MonoBehaviour 
{
	public Text calibrationText;
	bool clicked = false;
	int count = 3;



	void Start()
	{

	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

	public void onCalibrationBarClick()
	{
		// Repeat clicks neither reset the reference nor start a second countdown.
		if(!clicked)
		{
			clicked = true;
			GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerController>().accelerometerRefrenceVal = Input.acceleration.x;
			StartCoroutine(CountDown(1f));

		}
	}

	IEnumerator CountDown(float delay)
	{


		while(count > 0)
		{

			calibrationText.text = count.ToString();
			count--;


			yield return new WaitForSeconds(delay);
		}
		Destroy(gameObject);
		yield return null;
	}
}
