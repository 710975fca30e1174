using UnityEngine;

/// <summary>
/// What SpawnManager keeps of an enemy to bring it back: its kind and where it stood.
/// </summary>
public class EnemyBO
{
	public enum Enemies { NONE, SHARK }

	public Enemies enemyName;
	public Vector3 enemyPosition;
	public Quaternion enemyRotation;
}
