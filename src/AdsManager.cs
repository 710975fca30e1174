using UnityEngine;

public class AdsManager : SingeltonBase<AdsManager>
{
	/// <summary>
	/// Shows the level-end interstitial unless the ads were removed.
	/// </summary>
	public void ShowMopubAdOnLevelEnd()
	{
		if (!UserPrefs.isIgnoreAds)
			AdNetwork.ShowInterstitial();
	}
}
