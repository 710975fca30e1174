/*
 * Holds settings and progress as static fields that the game reads and changes directly; nothing
 * is stored until Save runs, and Load, called from MenuManager.Awake, overwrites every saved field
 * from PlayerPrefs. Booleans are kept as the ints 1 and 0 through GetBool and SetBool. Every
 * default passed to a read equals the field's initial value, so Load on an empty store keeps the
 * start state, and isAmazonBuild is neither loaded nor saved.
 */
using UnityEngine;

/// <summary>
/// The player's saved settings and progress. Load and Save go through PlayerPrefs, each value
/// under its own name and each array entry under its name and index.
/// </summary>
public static class UserPrefs
{
	// Set for the Amazon store's build; not a saved setting.
	public static bool isAmazonBuild = false;

	public static bool isSound = true;
	public static bool isMusic = true;
	public static bool isIgnoreAds;
	public static bool isDoubleRewardPurchased;
	public static bool isRatesUS;
	public static bool gemAwardedOnTwitterShare;

	public static int playerID;
	public static int totalCoins;
	/// <summary>
	/// Episodes count from 1 and index the arrays below as currentEpisode - 1, as RewardManager
	/// does; currentLevel counts from 0 within the episode.
	/// </summary>
	public static int currentEpisode = 1;
	public static int currentLevel;
	public static int currentCameraControl;
	public static int Item1Speed;
	public static int Item1Jump;
	public static int Item1Stamina;
	public static int accelerometerFactor;

	/// <summary>
	/// One entry per horse, matching the five prices of Constants.PLAYER_PRICES; Load and Save keep
	/// a key for each entry.
	/// </summary>
	public static bool[] playerUnlockArray = { true, false, false, false, false };
	// How many levels of each episode are unlocked.
	public static int[] unlockLevelsArrays = { 1, 0, 0 };
	/// <summary>
	/// Load and Save loop over this array's length and use the same index into unlockLevelsArrays,
	/// so the two must keep one length.
	/// </summary>
	public static bool[] episodeUnlockArray = { true, false, false };

	public static void Load()
	{
		isSound = GetBool("isSound", true);
		isMusic = GetBool("isMusic", true);
		isIgnoreAds = GetBool("isIgnoreAds", false);
		isDoubleRewardPurchased = GetBool("isDoubleRewardPurchased", false);
		isRatesUS = GetBool("isRatesUS", false);
		gemAwardedOnTwitterShare = GetBool("gemAwardedOnTwitterShare", false);

		playerID = PlayerPrefs.GetInt("playerID", 0);
		totalCoins = PlayerPrefs.GetInt("totalCoins", 0);
		currentEpisode = PlayerPrefs.GetInt("currentEpisode", 1);
		currentLevel = PlayerPrefs.GetInt("currentLevel", 0);
		currentCameraControl = PlayerPrefs.GetInt("currentCameraControl", 0);
		Item1Speed = PlayerPrefs.GetInt("Item1Speed", 0);
		Item1Jump = PlayerPrefs.GetInt("Item1Jump", 0);
		Item1Stamina = PlayerPrefs.GetInt("Item1Stamina", 0);
		accelerometerFactor = PlayerPrefs.GetInt("accelerometerFactor", 0);

		// The first horse is owned, and the first episode is open with its first level.
		for (int i = 0; i < playerUnlockArray.Length; i++)
		{
			playerUnlockArray[i] = GetBool("playerUnlockArray" + i, i == 0);
		}
		for (int i = 0; i < episodeUnlockArray.Length; i++)
		{
			// Only episode 0's count defaults to 1: a first Load gives 1, 0, 0, the first level of
			// the first episode open.
			unlockLevelsArrays[i] = PlayerPrefs.GetInt("unlockLevelsArrays" + i, i == 0 ? 1 : 0);
			episodeUnlockArray[i] = GetBool("episodeUnlockArray" + i, i == 0);
		}
	}

	public static void Save()
	{
		SetBool("isSound", isSound);
		SetBool("isMusic", isMusic);
		SetBool("isIgnoreAds", isIgnoreAds);
		SetBool("isDoubleRewardPurchased", isDoubleRewardPurchased);
		SetBool("isRatesUS", isRatesUS);
		SetBool("gemAwardedOnTwitterShare", gemAwardedOnTwitterShare);

		PlayerPrefs.SetInt("playerID", playerID);
		PlayerPrefs.SetInt("totalCoins", totalCoins);
		PlayerPrefs.SetInt("currentEpisode", currentEpisode);
		PlayerPrefs.SetInt("currentLevel", currentLevel);
		PlayerPrefs.SetInt("currentCameraControl", currentCameraControl);
		PlayerPrefs.SetInt("Item1Speed", Item1Speed);
		PlayerPrefs.SetInt("Item1Jump", Item1Jump);
		PlayerPrefs.SetInt("Item1Stamina", Item1Stamina);
		PlayerPrefs.SetInt("accelerometerFactor", accelerometerFactor);

		for (int i = 0; i < playerUnlockArray.Length; i++)
		{
			SetBool("playerUnlockArray" + i, playerUnlockArray[i]);
		}
		for (int i = 0; i < episodeUnlockArray.Length; i++)
		{
			PlayerPrefs.SetInt("unlockLevelsArrays" + i, unlockLevelsArrays[i]);
			SetBool("episodeUnlockArray" + i, episodeUnlockArray[i]);
		}
		// Writes the batch to storage now instead of when the application quits.
		PlayerPrefs.Save();
	}

	private static bool GetBool(string key, bool defaultValue)
	{
		// Only a stored 1 reads true; with no key the default becomes 1 or 0 first, so
		// GetBool("isSound", true) gives 1 == 1, true.
		return PlayerPrefs.GetInt(key, defaultValue ? 1 : 0) == 1;
	}

	private static void SetBool(string key, bool value)
	{
		PlayerPrefs.SetInt(key, value ? 1 : 0);
	}
}
