using UnityEngine;

/// <summary>
/// Moves its object along its own axes at velocity units a second while enabled.
/// </summary>
public class TranslateObject : MonoBehaviour
{
	public Vector3 velocity;

	void Update()
	{
		transform.Translate(velocity * Time.deltaTime);
	}
}
