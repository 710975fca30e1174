using UnityEngine;

public class LevelsDevelopment : MonoBehaviour
{
	// The track that the double-bet mode rides.
	public int doubleBetModeLevelIndex;
}
