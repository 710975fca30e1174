/*
 * On load, positions the level list so the page holding the first entry of the unlocked-levels
 * array is in view.
 */
using UnityEngine;

public class LevelScroller : MonoBehaviour {
	
	[SerializeField]
	private RectTransform levelContainer;
	
	void Awake() {
		UserPrefs.Load();
		// Example: a stored value of 7 gives levelID 6, which falls in the 5–9 band, so x is 326.
		// A stored value of 0 gives -1, which matches no band and leaves the position untouched.
		int levelID = UserPrefs.unlockLevelsArrays[0] - 1;
		if (levelID >= 0 && levelID < 5) {
			levelContainer.position = new Vector3(1353,97,23);
		} else if (levelID >= 5 && levelID < 10) {
			levelContainer.position = new Vector3(326,97,23);
		} else if (levelID >= 10 && levelID < 15) {
			levelContainer.position = new Vector3(-726,97,23);
		} else if (levelID >= 15) {
			levelContainer.position = new Vector3(-1353,97,23);
		}
	}
}
