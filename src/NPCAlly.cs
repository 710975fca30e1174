/*
 * Ally character that wanders, follows or flees the player, using speeds copied from inspector
 * fields in Start. Its navigate, run each active frame by the base class, moves along the facing
 * direction while turning a fixed amount per frame. goAway and followPlayer are separate movement
 * steps at other speeds, and each sets the locomotion animation first.
 */
using UnityEngine;

public class NPCAlly : NPC {

	private float casualMoveSpeed;
	private float followMoveSpeed;
	private float escapeMoveSpeed;

	protected float turnSpeed;
	protected Vector3 turnAngle;

	private bool isAnimatorPresent;

	public float casualSpeed, followSpeed, escapeSpeed, allyTurnSpeed;

	void Start () {

		setParameters (casualSpeed, followSpeed, escapeSpeed, allyTurnSpeed);
	}

	public void setParameters(float casualSpeed, float followSpeed, float escapeSpeed, float turnSpeed) {
		
		casualMoveSpeed = casualSpeed;
		followMoveSpeed = followSpeed;
		escapeMoveSpeed = escapeSpeed;
		this.turnSpeed = turnSpeed;
		
		// Only the direction of this angle matters: navigate normalizes it, so each frame turns
		// turnSpeed degrees about Y (turnSpeed 2 gives 2 degrees per frame).
		turnAngle.Set (0.0f, 30.0f, 0.0f);
	}

	public override void navigate () {

		if (isAnimatorPresent && !NPCAnim.currentAnimationEquals ("IsLocomotion")) {
			NPCAnim.locomotionAnimation();
		}

		NPCRigidbody.MovePosition(NPCRigidbody.position + NPCTransform.forward * Time.deltaTime * casualMoveSpeed);
	    NPCRigidbody.MoveRotation(NPCRigidbody.rotation * Quaternion.Euler(turnAngle.normalized * turnSpeed));
    }

	public void goAway() {

		if (!NPCAnim.currentAnimationEquals ("IsLocomotion")) {
			NPCAnim.locomotionAnimation();
		}

		NPCRigidbody.MovePosition (NPCTransform.position + NPCTransform.forward * Time.deltaTime * escapeMoveSpeed);
	}

	public void followPlayer () {
	
		if (!NPCAnim.currentAnimationEquals ("IsLocomotion")) {
			NPCAnim.locomotionAnimation();
		}
		// Turns toward the player before stepping, so the forward move heads at the player.
		UtilityFunctions.lookAtTarget(NPCTransform, playerTransform, turnSpeed);
		NPCRigidbody.MovePosition (NPCTransform.position + NPCTransform.forward * Time.deltaTime * followMoveSpeed);
	}

	public void useAnimator (bool toggle) {
	
		isAnimatorPresent = toggle;	
	}
}
