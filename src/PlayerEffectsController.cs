/*
 * Controls three particle effects found as named children, stopping all of them in Start so each
 * plays only when its method is called. The wind method checks whether its effect is already
 * playing; the run and water methods call Play without that check.
 */
using UnityEngine;

public class PlayerEffectsController : MonoBehaviour {

	private ParticleSystem windEffect;
	private ParticleSystem runningEffect;
	private ParticleSystem waterEffect;

	[HideInInspector]
	public bool isOnWater;

	// Use this for initialization
	void Start () {
	
		// Each named child must exist and carry a ParticleSystem, or Start fails on the lookup.
		windEffect = transform.FindChild ("WindEffect").GetComponent<ParticleSystem> ();
		runningEffect = transform.FindChild ("RunningEffect").GetComponent<ParticleSystem> ();
		waterEffect = transform.FindChild ("WaterEffect").GetComponent<ParticleSystem> ();

		windEffect.Stop ();
		runningEffect.Stop ();
		waterEffect.Stop ();
	}
	
	void Update () {
	}

	public void playWindEffect() {
	
		if(windEffect.isPlaying == false) {
			windEffect.Play();
			windEffect.enableEmission = true;
		}
	}

	public void stopWindEffect() {
		
		        windEffect.Stop();
		        windEffect.enableEmission = false;

	}

	public void playRunEffect() {

			runningEffect.Play();
			runningEffect.enableEmission = true;

	}

	public void stopRunEffect() {
		
		runningEffect.Stop();
		runningEffect.enableEmission = false;
	}

	public void playWaterEffect() {

			waterEffect.Play();
	}
	
	public void stopWaterEffect() {
		
		waterEffect.Stop();
	}
}
