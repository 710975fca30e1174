/*
 * Bobs this object vertically by 5 units forever. Awake starts a 5-second downward tween, and
 * every 2.9 seconds Invoke hands over to the opposite direction.
 */
using UnityEngine;

public class IdleTransformation : MonoBehaviour {
	#region private
	private Transform objectTransform;
	private float verticalDisplacement;
	private float displacementTime;
	private bool isActive;
	#endregion
	
	void Awake()
	{
		objectTransform = transform;
		verticalDisplacement = 5;
		displacementTime = 5;
		isActive = false;
		moveDown();
	}
	#region private Methods
	private void moveDown()
	{
		// The target is computed from the current position when the call runs. Because the
		// hand-over comes at 2.9 s, before the 5 s tween finishes, it is relative to wherever the
		// object has reached, not to its start.
		iTween.MoveTo(gameObject, new Vector3 (objectTransform.position.x,objectTransform.position.y-verticalDisplacement,objectTransform.position.z),displacementTime);
		// Invoke finds the method by its string name, so renaming moveUP or moveDown breaks the
		// loop.
		Invoke("moveUP",2.9f);
	}
	private void moveUP()
	{
		iTween.MoveTo(gameObject, new Vector3 (objectTransform.position.x,objectTransform.position.y+verticalDisplacement,objectTransform.position.z),displacementTime);
		Invoke("moveDown",2.9f);
	}
	#endregion
	#region collision
	void OnTriggerEnter(Collider obj)
	{
	}
	void OnTriggerExit(Collider obj)
	{
	}
	#endregion
}
