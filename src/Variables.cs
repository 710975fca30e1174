/// <summary>
/// State shared by the scripts while the game runs; nothing here is saved.
/// </summary>
public static class Variables
{
	public enum ModeType { FreeRideMode, SurvivalMode, DoubleBetMode }
	public enum LevelType { BombDiffuse }

	public static ModeType currentModeType;
	public static LevelType currentLevelType;

	public static float cameraDistance;
	public static float cameraHeight;
	public static int currentMissionCount;
	public static int currSelectionIndex;

	public static bool isPaused;
	public static bool isLevelFail;
	public static bool challengeState;
	public static bool GamePlayPostImage;

	// Which button asked for the store restore or for a video.
	public static bool isBtnRestoreSource;
	public static bool isLevelUnlockBtnSource;
	public static bool isFreeCoinsBtnSource;
	public static bool isSurvivalModeBtnSource;

	/// <summary>
	/// Puts the per-level flags back to their start values.
	/// </summary>
	public static void Reset()
	{
		isPaused = false;
		isLevelFail = false;
		challengeState = false;
		GamePlayPostImage = false;
		isLevelUnlockBtnSource = false;
		isFreeCoinsBtnSource = false;
		isSurvivalModeBtnSource = false;
	}
}
