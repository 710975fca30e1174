/*
 * Quest giver that alternates walking and idling. Start schedules changeMoveStatus every
 * walkInterval seconds, and navigate either walks forward at moveSpeed with locomotion animation
 * or plays idle. Each time walking resumes, the object is rotated with iTween.
 */
using UnityEngine;
using System;

public class NPCQuest : NPC {

	private Vector3 rotationAngle;
	private float casualMoveSpeed;
	protected bool  isMove;

	public float moveSpeed, walkInterval;

	void Start () {

		setParameters (moveSpeed, walkInterval);
	}

	public void setParameters (float moveSpeed, float walkInterval) {

		casualMoveSpeed = moveSpeed;
		
		// iTween.RotateBy treats these values as fractions of a full turn, so 0.5 gives a half
		// turn about Y.
		rotationAngle.Set (0.0f, 0.5f, 0.0f);
		
		InvokeRepeating ("changeMoveStatus", walkInterval, walkInterval);

		isMove = true;
	}

	public override void navigate () {

		if (isMove) {

			if (!NPCAnim.currentAnimationEquals("IsLocomotion")) {
				NPCAnim.locomotionAnimation();
			}
			
			NPCTransform.Translate (0.0f, 0.0f,  casualMoveSpeed * Time.deltaTime);

		} else {

			if (!NPCAnim.currentAnimationEquals("IsIdle")) {
				NPCAnim.idleAnimation();
			}
		}
	}

	public  virtual void giveChallenge (int areaID) {
	
	}

	public virtual void acceptChallenge (string obj) {
	
	}
	
	public void changeMoveStatus () {
		
		isMove = !isMove;
		if (isMove.Equals (true)) {

			iTween.RotateBy(NPCObject, rotationAngle, 1.0f);
		}
	}
}
