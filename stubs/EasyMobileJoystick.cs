// Stand-in for the EasyMobileJoystick asset: an on-screen joystick (tag "Joystick"). Its position
// is the first touch's offset from where the joystick stands, over its radius, -1..1 on each axis.
using UnityEngine;

public class EasyMobileJoystick : MonoBehaviour
{
	const float radius = 100f;

	public Vector2 position
	{
		get
		{
			if (Input.touchCount == 0) return Vector2.zero;
			Vector2 touch = Input.GetTouch(0).position;
			return new Vector2(Mathf.Clamp((touch.x - transform.position.x) / radius, -1f, 1f), Mathf.Clamp((touch.y - transform.position.y) / radius, -1f, 1f));
		}
	}
}
