using UnityEngine;

/// <summary>
/// Shows a rewarded video. When none can be shown the player is told where the video was asked
/// for: the locked-level popup shows its fail panel, the free-coins button opens the
/// ad-not-available popup.
/// </summary>
public static class UnityAdsHelper
{
	public static void ShowAd(string zone)
	{
		if (AdNetwork.ShowRewardedVideo(zone))
			return;

		if (Variables.isLevelUnlockBtnSource)
			Object.FindObjectOfType<LockedLevelSkip>().DisplayAdFailPanel();
		else if (Variables.isFreeCoinsBtnSource)
			Object.Instantiate(Resources.Load("uGUIMenus/AdNotAvailable"));
	}
}
