/*
 * Exercises the pause path and the level-end menus inside a rebuilt level scene. Level creates the
 * HUD, a standing horse, the Manager with its pause and reference components, the Referrer with
 * the four toggle sprites and the two toggle buttons. Later calls build a fresh set, so loops can
 * test several exits in one run. PauseMenu freezes the game, enters PAUSEMENU and runs one frame
 * to open the menu. Assertions read the game state, time scale, mute flags, saved prefs and the
 * "Loaded level" log lines.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityStandIn;
using Xunit;
using State = GameManager.GameState;

public class PauseAndLevelEndTests : EngineTest
{
	/// <summary>
	/// Level sets these fields, and each later call to Level replaces them.
	/// </summary>
	PlayerController horse;
	PauseResume pause;
	GameObject soundButton, musicButton;

	// The level scene around the menus: HUD, horse, Manager and Referrer.
	void Level()
	{
		Tagged("Hud", "Hud", typeof(EventHandler));
		horse = StandingHorse();
		horse.turnSpeed = 0.25f;
		// The Manager is built inactive so its components start only after WrongWayImage and
		// MapPointsMainParent are assigned.
		GameObject manager = Inactive("Manager", "Manager");
		manager.AddComponent<FadeInOut>();
		pause = manager.AddComponent<PauseResume>();
		var refs = manager.AddComponent<Refrences>();
		refs.WrongWayImage = Child(manager, "WrongWay", typeof(Image)).GetComponent<Image>();
		refs.MapPointsMainParent = Child(manager, "Tracks").transform;
		manager.SetActive(true);
		GameObject referrer = Inactive("Referrer", "Referrer");
		// The sprites are in the order sound on, sound off, music on, music off, and the toggle
		// tests read these names back.
		referrer.AddComponent<ReferenceScript>().sprites = new[] { "sound-on", "sound-off", "music-on", "music-off" }.Select(n => new Sprite { name = n }).ToArray();
		referrer.SetActive(true);
		soundButton = Tagged("btnSound", "btnSound", typeof(Image));
		musicButton = Tagged("btnMusic", "btnMusic", typeof(Image));
	}

	// The pause button freezes the game, and the PAUSEMENU state opens the menu.
	LevelExitListener PauseMenu(string button)
	{
		GameObject menu = Host.Prefab("uGUIMenus/PauseMenu");
		menu.tag = "LevelExit";
		// The child is named after the button, and the exits table shows that the same BtnOnClick
		// leaves in different ways depending on that name.
		Child(menu, button, typeof(Image), typeof(Scrollbar), typeof(LevelExitListener));
		pause.Freeze();
		GameManager.Instance.ChangeState(State.PAUSEMENU);
		Host.RunFrames(1);
		return Object.FindObjectOfType<LevelExitListener>();
	}

	[Fact]
	public void PauseFreezesFadesTheHudAndResumeBringsItBack()
	{
		Level();
		// The button, timer and joystick are assigned before pausing, so the pause has them to
		// hide.
		pause.btn_Pause = new GameObject("btn_Pause", typeof(Image), typeof(Button)).GetComponent<Button>();
		pause.lbl_TimerSystem = new GameObject("Timer");
		pause.joyStick = new GameObject("Joystick").AddComponent<EasyMobileJoystick>();
		Image icon = pause.btn_Pause.GetComponent<Image>();

		pause.Freeze();
		pause.pauseGame();
		// With the time scale at 0, the icon still fades to 0 within 0.5 s, and the button, timer
		// and joystick are switched off.
		Host.RunFor(0.5f);
		Assert.Equal(0f, Time.timeScale);
		Assert.Equal(0f, icon.canvasRenderer.GetAlpha());
		Assert.False(pause.btn_Pause.interactable || pause.lbl_TimerSystem.activeSelf || pause.joyStick.gameObject.activeSelf);
		Assert.True(Variables.isPaused);

		pause.UnFreeze();
		pause.resumeGame();
		Host.RunFor(0.5f);
		Assert.Equal(1f, icon.canvasRenderer.GetAlpha(), 3);
		Assert.True(pause.btn_Pause.interactable && pause.lbl_TimerSystem.activeSelf && pause.joyStick.gameObject.activeSelf);
		Assert.False(Variables.isPaused);
	}

	[Fact]
	public void PauseMenuFadesInMutesWhileOpenAndResumeRestores()
	{
		Level();
		LevelExitListener resume = PauseMenu("btn_Resume");
		Image image = resume.GetComponent<Image>();
		// Opening the menu mutes both sources while the sound icon shows sound-on. The scrollbar
		// shows the turn speed of 0.25 set in Level.
		Assert.True(Music.mute && Effects.mute && Variables.isPaused);
		Assert.Equal("sound-on", soundButton.GetComponent<Image>().sprite.name);
		Assert.Equal(0.25f, resume.GetComponent<Scrollbar>().value);
		Host.RunFor(0.5f);
		Assert.Equal(1f, image.canvasRenderer.GetAlpha(), 3);

		resume.BtnOnClick();
		Host.RunFrames(1);
		Assert.False(Music.mute || Effects.mute || Variables.isPaused);
		Assert.Equal(1f, Time.timeScale);
		Assert.Null(GameObject.FindWithTag("LevelExit"));
		Assert.Equal(State.GAMEPLAY, GameManager.Instance.GetCurrentGameState());
	}

	[Fact]
	public void PauseMenuButtonsLeaveTheWayTheCodeSays()
	{
		// Each row holds the button name, the click to make, the level expected to load ("" for
		// none) and the game state afterwards.
		var exits = new (string button, System.Action<LevelExitListener> click, string level, State state)[] {
			("btn_Restart", l => l.BtnOnClick(), "Horse_Racing", State.GAMEPLAY),
			("btn_Home", l => l.BtnOnClick(), "MenuScene", State.MAINMENU),
			("btnNext", l => l.onNextBtnClick(), "MenuScene", State.MAINMENU),
			("btnHome", l => l.onHomeBtnClick(), "MenuScene", State.MODESELECTION),
			("btnClose", l => l.BtnOnClose(), "", State.GAMEPLAY),
			("btn_LevelSelection", l => l.BtnOnClick(), "", State.MAINMENU),
		};
		foreach (var exit in exits)
		{
			Level();
			LevelExitListener listener = PauseMenu(exit.button);
			Host.Log.Clear();
			// isLevelFail is set before each click so the check below can see that only btn_Home
			// clears it.
			Variables.isLevelFail = true;
			exit.click(listener);
			Host.RunFrames(1);
			// This strips the 13-character "Loaded level " prefix and joins what is left, so ""
			// means nothing loaded and two loads would not match.
			Assert.Equal(exit.level, string.Concat(Host.Log.Where(l => l.StartsWith("Loaded level ")).Select(l => l.Substring(13))));
			Assert.Equal(exit.state, GameManager.Instance.GetCurrentGameState());
			Assert.Equal(1f, Time.timeScale);
			Assert.Equal(exit.button != "btn_Home", Variables.isLevelFail);
			if (exit.button == "btnHome") Assert.Contains("Ads: no interstitial to show", Host.Log);
		}

		Level();
		// Retry takes about a second. After 1.05 s Horse_Racing has loaded again, the horse is
		// disabled and the state is LOADING.
		LevelExitListener retry = PauseMenu("btnRetry");
		retry.onRetryBtnClick();
		Host.RunFor(1.05f);
		Assert.False(Variables.isPaused);
		Assert.Null(GameObject.FindWithTag("LevelExit"));
		Assert.False(horse.enabled);
		Assert.Equal(State.LOADING, GameManager.Instance.GetCurrentGameState());
		Assert.Equal("Horse_Racing", Application.loadedLevelName);
	}

	[Fact]
	public void SoundAndMusicTogglesSwapIconsAndSaveAndTheTiltBarSetsTurnSpeed()
	{
		Level();
		LevelExitListener menu = PauseMenu("btnSettings");
		menu.SetSound();
		menu.SetMusic();
		Assert.Equal("sound-off", soundButton.GetComponent<Image>().sprite.name);
		Assert.Equal("music-off", musicButton.GetComponent<Image>().sprite.name);
		// A missing key reads as 1, so a sum of 0 means both were saved as off.
		Assert.Equal(0, PlayerPrefs.GetInt("isSound", 1) + PlayerPrefs.GetInt("isMusic", 1));
		menu.SetSound();
		Assert.Equal("sound-on", soundButton.GetComponent<Image>().sprite.name);
		Assert.Equal(1, PlayerPrefs.GetInt("isSound"));

		// Leaving restores the saved settings: music stays off.
		menu.BtnOnClose();
		Assert.True(Music.mute);
		Assert.False(Effects.mute);

		// The tilt bar's value becomes the horse's turn speed, here 0.8.
		menu.GetComponent<Scrollbar>().value = 0.8f;
		menu.TiltSensitivityChanged();
		Assert.Equal(0.8f, horse.turnSpeed);
	}

	[Fact]
	public void NoLevelEndAdOnceAdsAreRemoved()
	{
		Level();
		UserPrefs.isIgnoreAds = true;
		PauseMenu("btnHome").onHomeBtnClick();
		Host.RunFrames(1);
		Assert.DoesNotContain("Ads: no interstitial to show", Host.Log);
	}

	static LevelFailListener LevelFail()
	{
		// Built inactive so the buttons and text are assigned first, and one frame then lets it
		// start.
		GameObject menu = Inactive("LevelFail", "LevelFail");
		var fail = menu.AddComponent<LevelFailListener>();
		fail.btnUpgrade = Child(menu, "btnUpgrade", typeof(RectTransform), typeof(Image), typeof(Button)).GetComponent<Button>();
		fail.btn_Home = Child(menu, "btnHome", typeof(RectTransform), typeof(Image), typeof(Button)).GetComponent<Button>();
		fail.btn_retry = Child(menu, "btnRetry", typeof(RectTransform), typeof(Image), typeof(Button)).GetComponent<Button>();
		fail.LevelFailText = Child(menu, "Text", typeof(Text)).GetComponent<Text>();
		menu.SetActive(true);
		Host.RunFrames(1);
		return fail;
	}

	/// <summary>
	/// Returns the last "Loaded level" line, or null if none was logged.
	/// </summary>
	string Loaded() { return Host.Log.LastOrDefault(l => l.StartsWith("Loaded level ")); }

	[Fact]
	public void LevelFailedFadesInStopsTheRunLogsAndItsButtonsLeave()
	{
		StartGame();
		Level();
		UserPrefs.currentLevel = 2;
		UserPrefs.Item1Speed = UserPrefs.Item1Jump = UserPrefs.Item1Stamina = 10;
		// The run loop is started before the fail screen opens, so it can be seen stopped:
		// afterwards only the music source is playing.
		SoundManager.Instance.playRunSound();
		LevelFailListener fail = LevelFail();
		Assert.Equal(new[] { Music }, SoundManager.Instance.GetComponentsInChildren<AudioSource>().Where(a => a.isPlaying));
		// currentLevel 2 is reported as level 3 in the progression text.
		Assert.Contains("GameAnalytics: progression Fail WildWest:WildWest:3 score 0", Host.Log);
		Assert.Contains("Audio: one shot LEVELFAIL", Host.Log);
		Assert.True(Music.mute && Variables.isLevelFail);
		// With speed, jump and stamina all at 10, the upgrade button is both non-interactable and
		// hidden.
		Assert.False(fail.btnUpgrade.interactable || fail.btnUpgrade.GetComponent<Image>().enabled);
		Assert.Equal("Better Luck Next Time", fail.LevelFailText.text);
		Host.RunFor(1f);
		Assert.Equal(1f, fail.LevelFailText.canvasRenderer.GetAlpha(), 3);

		fail.onUpgradeBtnClick();
		Host.RunFrames(1);
		Assert.Equal(State.PLAYERSELECTIONMENU, GameManager.Instance.GetCurrentGameState());
		Assert.Equal("Loaded level MenuScene", Loaded());
		Assert.False(Music.mute);

		Level();
		fail = LevelFail();
		Assert.True(fail.btnUpgrade.interactable == false);
		fail.onHomeBtnClick();
		Host.RunFrames(1);
		Assert.Equal(State.MODESELECTION, GameManager.Instance.GetCurrentGameState());
		Assert.Null(GameObject.FindWithTag("LevelFail"));

		Level();
		// The double-reward flag is set before this fail screen, and after retry it is expected to
		// be saved as 0.
		UserPrefs.isDoubleRewardPurchased = true;
		fail = LevelFail();
		fail.onRetryBtnClick();
		Host.RunFrames(1);
		Assert.Null(GameObject.FindWithTag("Hud"));
		Assert.Equal(0, PlayerPrefs.GetInt("isDoubleRewardPurchased", 1));
		Host.RunFor(1f);
		Assert.Equal("Loaded level Horse_Racing", Loaded());
		// The next ride's run loop follows the sound setting again.
		SoundManager.Instance.playRunSound();
		Assert.Equal("Audio: play Run (loop)", Host.Log.Last());

		Level();
		LevelFail().onCloseBtnClick();
		Host.RunFrames(1);
		Assert.Null(GameObject.FindWithTag("LevelFail"));
	}

	[Fact]
	public void SkipGoesOnOnlyToUnlockedLevelsAndAtTheEpisodesEndToTheNextEpisode()
	{
		GameObject lockedPopup = Host.Prefab("uGUIMenus/LockedLevelSkip");
		lockedPopup.tag = "LockedLevelSkip";
		StartGame();
		// Each row holds the episode, the current level, that episode's unlocked count, the skip
		// clicks, the expected load line (null for none), the number of LockedLevelSkip popups,
		// the state afterwards and the level afterwards.
		var skips = new (int episode, int level, int unlocked, int clicks, string loaded, int popups, State state, int levelAfter)[] {
			(1, 3, 6, 1, "Loaded level Horse_Racing", 0, State.GAMEPLAY, 4),
			(1, 5, 6, 2, null, 1, State.LEVELFAIL, 5),
			(1, 24, 25, 1, null, 1, State.LEVELSKIP, 24),
			(3, 24, 25, 1, "Loaded level MenuScene", 0, State.MODESELECTION, 24),
		};
		// Level 3 with 6 unlocked moves to 4 and loads it. Level 5 with 6 unlocked shows one popup
		// even after two clicks. Level 24 of episode 1 shows the popup in LEVELSKIP. Level 24 of
		// episode 3 returns to the menu in MODESELECTION.
		foreach (var skip in skips)
		{
			// Loading Horse_Racing first places each row in the level scene before Level rebuilds
			// its objects.
			Application.LoadLevel("Horse_Racing");
			Host.RunFrames(1);
			Level();
			UserPrefs.currentEpisode = skip.episode;
			UserPrefs.currentLevel = skip.level;
			UserPrefs.unlockLevelsArrays[skip.episode - 1] = skip.unlocked;
			LevelFailListener fail = LevelFail();
			GameManager.Instance.ChangeState(State.LEVELFAIL);
			Host.Log.Clear();
			for (int i = 0; i < skip.clicks; i++) fail.onSkipBtnClick();
			Host.RunFrames(1);
			Assert.Equal(skip.loaded, Loaded());
			Assert.Equal(skip.popups, GameObject.FindGameObjectsWithTag("LockedLevelSkip").Length);
			Assert.Equal(skip.state, GameManager.Instance.GetCurrentGameState());
			Assert.Equal(skip.levelAfter, UserPrefs.currentLevel);
		}
	}

	static LockedLevelSkip LockedLevel(out GameObject unlockPanel, out GameObject failPanel)
	{
		GameObject popup = Inactive("LockedLevelSkip", "LockedLevelSkip");
		// The popup starts fully transparent and is expected above 0.9 alpha one second later.
		popup.AddComponent<CanvasGroup>().alpha = 0;
		var locked = popup.AddComponent<LockedLevelSkip>();
		Assign(locked, "unlockPanel", unlockPanel = Child(popup, "UnlockPanel"));
		Assign(locked, "adFailPanel", failPanel = Child(popup, "AdFailPanel"));
		popup.SetActive(true);
		return locked;
	}

	[Fact]
	public void LockedLevelCancelsShowsTheAdFailPanelAndUnlocksForCoins()
	{
		LockedLevelSkip locked = LockedLevel(out GameObject unlockPanel, out GameObject failPanel);
		Assert.False(failPanel.activeSelf);
		Host.RunFor(1f);
		Assert.True(locked.GetComponent<CanvasGroup>().alpha > 0.9f);

		// Watching a video brings up the ad-fail panel in place of the unlock panel, and OK swaps
		// them back.
		locked.OnBtnWatchVideo();
		Assert.True(failPanel.activeSelf && !unlockPanel.activeSelf);
		locked.OnAdFailBtnOk();
		Assert.True(unlockPanel.activeSelf && !failPanel.activeSelf);

		Host.Prefab("uGUIMenus/LevelOutOfCoins").tag = "LevelOutOfCoins";
		// One coin below LEVEL_UNLOCK_PRICE opens out-of-coins and leaves the level at 0. One coin
		// above pays the price, leaves 1 coin and moves to level 1. It also raises the episode's
		// unlocked count to 2 and loads the level within two frames.
		UserPrefs.totalCoins = Constants.LEVEL_UNLOCK_PRICE - 1;
		locked.OnBtnUnlockLevel();
		Host.RunFrames(1);
		Assert.NotNull(GameObject.FindWithTag("LevelOutOfCoins"));
		Assert.Equal(0, UserPrefs.currentLevel);

		UserPrefs.totalCoins = Constants.LEVEL_UNLOCK_PRICE + 1;
		locked.OnBtnUnlockLevel();
		Host.RunFrames(2);
		Assert.Equal(1, PlayerPrefs.GetInt("totalCoins"));
		Assert.Equal(1, UserPrefs.currentLevel);
		Assert.Equal(2, PlayerPrefs.GetInt("unlockLevelsArrays0"));
		Assert.Equal("Loaded level Horse_Racing", Loaded());

		locked = LockedLevel(out unlockPanel, out failPanel);
		locked.OnBtnCancel();
		Host.RunFrames(1);
		Assert.True(locked == null);
	}

	[Fact]
	public void UnlockingPastAnEpisodesLastLevelGoesOnInTheNextEpisode()
	{
		// Level 24 is the last of episode 1's 25 levels. Paying exactly the price moves to episode
		// 2 at level 0, with one level and the episode itself unlocked.
		UserPrefs.currentLevel = 24;
		UserPrefs.unlockLevelsArrays[0] = 25;
		UserPrefs.totalCoins = Constants.LEVEL_UNLOCK_PRICE;
		LockedLevel(out _, out _).OnBtnUnlockLevel();
		Host.RunFrames(2);
		Assert.Equal(new[] { 2, 0, 1, 1 }, new[] { "currentEpisode", "currentLevel", "unlockLevelsArrays1", "episodeUnlockArray1" }.Select(k => PlayerPrefs.GetInt(k)));
		Assert.Equal("Loaded level Horse_Racing", Loaded());

		Level();
		// NextLevel from level 24 of episode 2 goes on to episode 3 at level 0 and saves level 0.
		UserPrefs.currentLevel = 24;
		LevelFail().NextLevel();
		Assert.Equal((3, 0, 0), (UserPrefs.currentEpisode, UserPrefs.currentLevel, PlayerPrefs.GetInt("currentLevel")));
	}
}
