using UnityEngine;

public class RewardManager : SingletonForScripts<RewardManager>
{
	/// <summary>
	/// Unlocks the next level for coins and goes on to it; with too few coins the out-of-coins
	/// menu opens.
	/// </summary>
	public void CurrencyBasedUnlockLevel()
	{
		if (UserPrefs.totalCoins >= Constants.LEVEL_UNLOCK_PRICE)
		{
			UserPrefs.totalCoins -= Constants.LEVEL_UNLOCK_PRICE;
			// Past an episode's last level the next episode is unlocked and play goes on in it, as
			// LevelFailListener.NextLevel does.
			if (UserPrefs.currentLevel + 1 > 24 && UserPrefs.currentEpisode < UserPrefs.unlockLevelsArrays.Length)
			{
				UserPrefs.episodeUnlockArray[UserPrefs.currentEpisode] = true;
				UserPrefs.currentEpisode++;
				UserPrefs.currentLevel = 0;
			}
			else
			{
				UserPrefs.currentLevel = UserPrefs.currentLevel + 1;
			}
			// The unlock count covers the level indices below it.
			UserPrefs.unlockLevelsArrays[UserPrefs.currentEpisode - 1] = Mathf.Max(UserPrefs.unlockLevelsArrays[UserPrefs.currentEpisode - 1], UserPrefs.currentLevel + 1);
			UserPrefs.Save();
			SingeltonBase<GameManager>.Instance.ChangeState(GameManager.GameState.GAMEPLAY);
			StartCoroutine(SingeltonBase<MenuManager>.Instance.LoadScene(0f));
		}
		else
		{
			SingeltonBase<GameManager>.Instance.ChangeState(GameManager.GameState.OUTOFCOINS);
		}
	}
}
