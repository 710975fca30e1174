using UnityEngine;

public static class UtilityFunctions
{
	/// <summary>
	/// Turns self toward target, closing turnSpeed of the gap a second.
	/// </summary>
	public static void lookAtTarget(Transform self, Transform target, float turnSpeed)
	{
		Quaternion look = Quaternion.LookRotation(target.position - self.position);
		self.rotation = Quaternion.Slerp(self.rotation, look, turnSpeed * Time.deltaTime);
	}
}
