/*
 * Drives two Animators in step, the mount's and the rider's, through named parameters. Each state
 * method writes the same parameter to both, except the kick methods, which touch only the rider.
 * The run methods move a RunParameter blend value gradually, so they take effect only when called
 * every frame.
 */
using UnityEngine;

public class PlayerAnimation {
	
	private Animator playerAnim;
	public Animator riderAnim;

	public PlayerAnimation (Animator animator, Animator riderAnimator) {
		
		playerAnim = animator;
		riderAnim = riderAnimator;
	}

	public Animator GetAnimator ()
	{
		return playerAnim;
	}

	public bool GetCurrentAnimationState (string animationState) {
		
		return playerAnim.GetBool (animationState);
	}

	public float GetAnimationStateFloat (string animationState) {
		
		return playerAnim.GetFloat (animationState);
	}

	public void IdleAnimation() {

		playerAnim.SetBool("Run", false);
		playerAnim.SetBool("Walk", false);
		playerAnim.SetBool("Jump", false);

		riderAnim.SetBool("Run", false);
		riderAnim.SetBool("Walk", false);
		riderAnim.SetBool("Jump", false);
	}
	
	public void WalkAnimation() {

		playerAnim.SetBool("Walk", true);
		riderAnim.SetBool("Walk", true);
	}
	
	public void RunAnimation() {

		playerAnim.SetBool("Run", true);
		// Eases RunParameter down by 0.1 per second while above zero; the check comes before the
		// subtraction, so the last frame can step just below zero.
		if (playerAnim.GetFloat ("RunParameter") > 0.0f) {
			playerAnim.SetFloat ("RunParameter", playerAnim.GetFloat ("RunParameter") - Time.deltaTime * 0.1f);
		}

		riderAnim.SetBool("Run", true);
		if (riderAnim.GetFloat ("RunParameter") > 0.0f) {
			riderAnim.SetFloat ("RunParameter", riderAnim.GetFloat ("RunParameter") - Time.deltaTime * 0.1f);
		}
	}

	public void JumpAnimation() {

		playerAnim.SetBool ("Jump", true);

		riderAnim.SetBool("Jump", true);
	}

	public void FastRunAnimation() {

		playerAnim.SetBool("Run", true);
		if(playerAnim.GetFloat("RunParameter") < 1.0f) {
			// Rises three times faster than RunAnimation lowers it: starting from 0, it reaches 1
			// after about 3.3 seconds of calls.
			playerAnim.SetFloat("RunParameter", playerAnim.GetFloat("RunParameter") + Time.deltaTime * 0.3f);
		}

		riderAnim.SetBool("Run", true);
		if(riderAnim.GetFloat("RunParameter") < 1.0f) {
			riderAnim.SetFloat("RunParameter", riderAnim.GetFloat("RunParameter") + Time.deltaTime * 0.3f);
		}
	}

	public void SlowRunAnimation() {
		
		playerAnim.SetBool ("SlowRun", true);

		riderAnim.SetBool ("SlowRun", true);
	}

	public void LeftKickAnimation () {

		riderAnim.SetBool("Cheat", true);
		// CheatingParameter picks the kick side: 0 for left, 1 for right.
		riderAnim.SetFloat ("CheatingParameter", 0.0f);
	}

	public void RightKickAnimation () {
	
		riderAnim.SetBool("Cheat", true);
		riderAnim.SetFloat ("CheatingParameter", 1.0f);
	}
}
