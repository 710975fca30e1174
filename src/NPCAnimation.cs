/*
 * Wraps an Animator and drives it through named parameters. The state methods set one flag and
 * clear the others they touch, and the query methods read a parameter back so callers can skip
 * setting a state that is already on.
 */
using UnityEngine;

public class NPCAnimation {
	
	private Animator NPCAnim; 

	public NPCAnimation (Animator animator) {
	
		NPCAnim = animator;
	}

	public void turnOnAnimator() {
	
		NPCAnim.enabled = true;
	}

	public void turnOffAnimator() {
	
		NPCAnim.enabled = false;
	}

	/// <summary>
	/// Returns the value of a bool parameter, not the state the animator is actually playing.
	/// </summary>
	public bool currentAnimationEquals(string animationState) {

		return NPCAnim.GetBool (animationState);
	}

	public float currentAnimationBlendEquals (string animationState) {
	
		return NPCAnim.GetFloat (animationState);
	}

	public void idleAnimation() {

		NPCAnim.SetBool("IsIdle", true);
		NPCAnim.SetBool("IsLocomotion", false);
		NPCAnim.SetBool("IsAttack", false);
	}
	
	public void locomotionAnimation() {

		NPCAnim.SetBool("IsIdle", false);
		NPCAnim.SetBool("IsLocomotion", true);   
		NPCAnim.SetBool("IsAttack", false);
	}

	public void moveAnimation() {

		NPCAnim.SetBool("IsIdle", false);
		NPCAnim.SetBool("IsMove", true);
		NPCAnim.SetBool("IsAttack", false);
	}
	
	public void setLocomotionSpeed (float speed) {
		NPCAnim.SetFloat ("Speed", speed);
	}
	
	/// <summary>
	/// Fires a trigger rather than setting a bool, so it stays on only until a transition consumes
	/// it.
	/// </summary>
	public void attackAnimation() {
		
		NPCAnim.SetTrigger("IsAttack");
	}

	public void deathAnimation() {

		NPCAnim.SetBool("IsIdle", false);
		NPCAnim.SetBool("IsLocomotion", false);
		NPCAnim.SetBool("IsAttack", false);
		NPCAnim.SetBool("IsDeath", true);
	}
    private bool isAnimationAvailable(string layerName, string animationName) {

        return NPCAnim.HasState(NPCAnim.GetLayerIndex(layerName), Animator.StringToHash (animationName));
    }
}
