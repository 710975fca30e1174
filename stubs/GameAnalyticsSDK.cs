// Stand-in for the GameAnalytics SDK (namespace GameAnalyticsSDK). No analytics service can be
// reached here: each event is recorded as a line of the log.
using UnityEngine;

namespace GameAnalyticsSDK
{
	public enum GAProgressionStatus { Fail }

	public static class GameAnalytics
	{
		public static void NewDesignEvent(string eventName)
		{
			Debug.Log("GameAnalytics: design " + eventName);
		}

		public static void NewProgressionEvent(GAProgressionStatus status, string progression01, string progression02, string progression03, int score)
		{
			Debug.Log("GameAnalytics: progression " + status + " " + progression01 + ":" + progression02 + ":" + progression03 + " score " + score);
		}
	}
}
