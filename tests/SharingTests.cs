/*
 * Checks social sharing, install tracking and screen recording by invoking their handlers and then
 * reading prefs, the scene and the host log. Click makes a fresh object named after the button,
 * calls its listener, and runs one frame so any popup it creates or destroys is settled before the
 * asserts.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityStandIn;
using Xunit;

public class SharingTests : EngineTest
{
	static void Click(string button)
	{
		new GameObject(button).AddComponent<Prime31.SocialManagerListener>().BtnOnClick();
		Host.RunFrames(1);
	}

	[Fact]
	public void TwitterSignsInOpensOneTweetPopupPostsAndCancels()
	{
		var social = Tagged("Social", "SocialManager", typeof(SocialManager)).GetComponent<SocialManager>();
		GameObject popup = Host.Prefab("uGUIMenus/TweetPopup");
		popup.tag = "TweetPopup";
		GameObject field = Child(popup, "TweetField", typeof(Text), typeof(SocialManagerLocalize));
		field.tag = "TweetField";
		field.GetComponent<Text>().text = "Riding!";
		// Sound is saved off, and coins and an unlock are saved, so the asserts can show that
		// posting keeps them.
		PlayerPrefs.SetInt("isSound", 0);
		PlayerPrefs.SetInt("totalCoins", 500);
		PlayerPrefs.SetInt("playerUnlockArray2", 1);
		StartGame();

		// The first click only signs in and opens no popup; later clicks show the popup, but only
		// one copy.
		Click("btn_Twitter");
		Assert.True(social.TwitterIsLogedIn());
		Assert.Null(GameObject.FindWithTag("TweetPopup"));
		Click("btn_Twitter");
		Click("btn_Twitter");
		Assert.Single(GameObject.FindGameObjectsWithTag("TweetPopup"));

		Click("btnPostTweet");
		Assert.Equal(new[] { "Riding!" }, social.postedTweets);
		Assert.Null(GameObject.FindWithTag("TweetPopup"));
		// Posting sends the field's text, closes the popup and saves the gem-award flag.
		Assert.Equal(1, PlayerPrefs.GetInt("gemAwardedOnTwitterShare"));
		// The save keeps what the game started with.
		Assert.Equal(new[] { 500, 1, 0 }, new[] { "totalCoins", "playerUnlockArray2", "isSound" }.Select(k => PlayerPrefs.GetInt(k)));
		// Effects stay muted because isSound was saved as 0.
		Assert.True(Effects.mute);

		// With sound turned on, cancelling closes the popup without posting and unmutes the
		// effects.
		UserPrefs.isSound = true;
		Click("btn_Twitter");
		Click("btnCancelTweet");
		Assert.Null(GameObject.FindWithTag("TweetPopup"));
		Assert.Single(social.postedTweets);
		Assert.False(Effects.mute);
	}

	[Fact]
	public void TrackingStartsAtLaunchAndSurvivesALoadExceptOnAmazon()
	{
		new GameObject("Tracking").AddComponent<TapStreamManager>();
		Application.LoadLevel("MenuScene");
		Host.RunFrames(1);
		// After a scene load the tracker is configured and its manager object still exists.
		Assert.Equal("YOUR_ACCOUNT_NAME", Tapstream.Instance.AccountName);
		Assert.NotNull(Object.FindObjectOfType<TapStreamManager>());

		Host.Reset();
		// With isAmazonBuild set no tracker instance is made; the flag is cleared again so later
		// tests don't inherit it.
		UserPrefs.isAmazonBuild = true;
		new GameObject("Tracking").AddComponent<TapStreamManager>();
		Host.RunFrames(1);
		UserPrefs.isAmazonBuild = false;
		Assert.Null(Tapstream.Instance);
	}

	[Fact]
	public void RecordingStartsOnceReadyThenStopsAndLaterClicksDoNothing()
	{
		var script = new GameObject("Recorder").AddComponent<RecordingScript>();
		// Reads the private recording and stopped flags by reflection and joins them, so
		// "TrueFalse" means recording and not stopped.
		System.Func<string> state = () => "" + typeof(RecordingScript).GetField("recording", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(script)
			+ typeof(RecordingScript).GetField("stopped", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(script);
		// A click before the ready callback does nothing, and a later not-ready callback does not
		// undo readiness.
		script.recordingClicked();
		Assert.Equal("FalseFalse", state());
		script.OnReadyForRecording(true);
		script.OnReadyForRecording(false);
		script.recordingClicked();
		Assert.Equal("TrueFalse", state());
		// The first of these clicks stops the recording; the second changes nothing.
		script.recordingClicked();
		script.recordingClicked();
		Assert.Equal("TrueTrue", state());
	}
}
