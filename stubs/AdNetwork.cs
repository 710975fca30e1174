// Stand-in for the ad networks (level-end interstitials and rewarded video). No ad network can be
// reached here, so there is never an ad to show, and each call answers false.
using UnityEngine;

public static class AdNetwork
{
	public static bool ShowInterstitial()
	{
		Debug.Log("Ads: no interstitial to show");
		return false;
	}

	public static bool ShowRewardedVideo(string zone)
	{
		Debug.Log("Ads: no rewarded video to show in " + zone);
		return false;
	}
}
