/*
 * Checks how game states open and close menu prefabs, how sound states go through the sound
 * manager, and how the menu manager steps through screens until a level loads. Menu creates a
 * prefab through the host under uGUIMenus/ and tags it, so tests can find a shown menu by its tag
 * or by the "(Clone)" suffix Unity adds to instantiated names. Change switches state and runs a
 * frame, so that menus created or destroyed by the switch are settled before any assert.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityStandIn;
using Xunit;
using State = GameManager.GameState;

public class StartAndMenuTests : EngineTest
{
	static GameObject Menu(string name, string tag = "Untagged")
	{
		GameObject prefab = Host.Prefab("uGUIMenus/" + name);
		prefab.tag = tag;
		return prefab;
	}

	static bool Open(string name) { return GameObject.Find(name + "(Clone)") != null; }

	static void Change(State state)
	{
		GameManager.Instance.ChangeState(state);
		Host.RunFrames(1);
	}

	[Fact]
	public void GameStartOpensTheStartMenuWithTheSavedMusicSettingAndKeepsOneOfEachManager()
	{
		PlayerPrefs.SetInt("isMusic", 0);
		Menu("MainMenu", "MainMenu");
		StartGame();

		Assert.NotNull(GameObject.FindWithTag("MainMenu"));
		// A saved isMusic of 0 starts the looping music muted.
		Assert.True(Music.isPlaying && Music.loop && Music.mute);

		GameManager game = GameManager.Instance;
		// Loading the menu scene and starting again reuses the first GameManager and leaves one of
		// each manager.
		Application.LoadLevel("MenuScene");
		Host.RunFrames(1);
		StartGame();

		Assert.Same(game, GameManager.Instance);
		Assert.Single(Host.FindAll<GameManager>());
		Assert.Single(Host.FindAll<SoundManager>());
		Assert.Single(Host.FindAll<MenuManager>());
		Assert.NotNull(GameObject.FindWithTag("MainMenu"));
	}

	[Fact]
	public void EachStateOpensItsMenuAndRemovesThePreviousStatesMenu()
	{
		// Each state, in order, opens its own menu, and the next state removes it. PAUSEMENU's
		// menu is tagged LevelExit, and GAMEPLAY opens nothing but still closes the menu before
		// it.
		var closing = new (State state, string menu, string tag)[] {
			(State.CRASHED, "LevelCrash", "LevelCrash"),
			(State.LEVELSKIP, "LockedLevelSkip", "LockedLevelSkip"),
			(State.OUTOFCOINS, "LevelOutOfCoins", "LevelOutOfCoins"),
			(State.TIMEOVER, "LevelOutOfFuel", "LevelOutOfFuel"),
			(State.LEVELSETTINGS, "LevelSettings", "LevelSettings"),
			(State.PAUSEMENU, "PauseMenu", "LevelExit"),
			(State.THANKYOU, "LevelThankyou", "LevelThankyou"),
			(State.EPISODEUNLOCK, "LevelUnlockEpisode", "LevelUnlockEpisode"),
			(State.STORE, "StoreMenu", "StoreMenu"),
			(State.UNLOCKALLLEVELS, "UnlockAllLevels", "UnlockAllLevels"),
			(State.LOCKEDLEVELUNLOCK, "LockedLevelSkip", "LockedLevelSkip"),
			(State.GAMEPLAY, null, null),
		};
		foreach (var entry in closing.Where(e => e.menu != null)) Menu(entry.menu, entry.tag);
		for (int i = 0; i < closing.Length; i++)
		{
			Change(closing[i].state);
			if (closing[i].menu != null) Assert.NotNull(GameObject.FindWithTag(closing[i].tag));
			// Checks that the previous entry's menu was destroyed by this state change.
			if (i > 0) Assert.Null(GameObject.FindWithTag(closing[i - 1].tag));
		}

		// These menus stay when the next state comes.
		var staying = new (State state, string menu)[] {
			(State.LEVELCOMPLETE, "LevelComplete"), (State.LEVELFAIL, "LevelFail"), (State.RATEUS, "RateUsConfirmation"),
			(State.PAUSED, "ParkingAchieved"), (State.ATTACKINSTRUCTIONS, "AttackInstruction"),
		};
		foreach (var entry in staying)
		{
			// All of these share the tag Stays, so the final count shows that no later state
			// removed any of them.
			Menu(entry.menu, "Stays");
			Change(entry.state);
		}
		Assert.Equal(staying.Length, GameObject.FindGameObjectsWithTag("Stays").Length);
		// Opening the store logs an analytics design event.
		Assert.Contains("GameAnalytics: design Store:Open", Host.Log);
	}

	[Fact]
	public void RatedTutorialAndStoreStatesFollowTheirRules()
	{
		Menu("RateUsConfirmation");
		Menu("AttackInstruction", "AttackInstruction");
		Menu("StoreMenu", "StoreMenu");

		// Once the game is rated, RATEUS opens nothing.
		UserPrefs.isRatesUS = true;
		Change(State.RATEUS);
		Assert.False(Open("RateUsConfirmation"));

		// Not 1: play starts at once with the challenge cleared.
		Variables.challengeState = true;
		UserPrefs.accelerometerFactor = 0;
		Change(State.TUTORIAL);
		Assert.False(Open("AttackInstruction"));
		Assert.Equal(State.GAMEPLAY, GameManager.Instance.GetCurrentGameState());
		Assert.False(Variables.challengeState);

		UserPrefs.accelerometerFactor = 1;
		// A factor of 1 opens the instruction and stays in TUTORIAL.
		Change(State.TUTORIAL);
		Assert.True(Open("AttackInstruction"));
		Assert.Equal(State.TUTORIAL, GameManager.Instance.GetCurrentGameState());
		// With the instruction already open, play starts instead of a second copy.
		Change(State.TUTORIAL);
		Assert.Single(GameObject.FindGameObjectsWithTag("AttackInstruction"));
		Assert.Equal(State.GAMEPLAY, GameManager.Instance.GetCurrentGameState());

		// Back from the thank-you screen the open store is reused.
		Change(State.THANKYOU);
		Change(State.STORE);
		Assert.False(Open("StoreMenu"));
	}

	[Fact]
	public void SoundStatesPlayThroughTheSoundManager()
	{
		SoundManager sound = SoundManager.Instance;
		AudioSource[] sources = sound.GetComponentsInChildren<AudioSource>();
		sound.MuteSound();
		// MuteSound mutes every source except the one whose clip is MenuMusic; a source with no
		// clip counts as non-music.
		Assert.All(sources.Where(s => !s.clip || s.clip.name != "MenuMusic"), s => Assert.True(s.mute));

		GameManager.Instance.ChangeState(GameManager.SoundState.NONE);
		// NONE plays nothing, and this overload plays a muted one-shot and also switches to
		// GAMEPLAY, so exactly one audio line is logged.
		GameManager.Instance.ChangeState(GameManager.SoundState.HITSOUND, State.GAMEPLAY);
		Assert.Equal(new[] { "Audio: one shot HITSOUND (muted)" }, Host.Log.Where(l => l.StartsWith("Audio")));
		Assert.Equal(State.GAMEPLAY, GameManager.Instance.GetCurrentGameState());

		GameManager.Instance.ChangeState(GameManager.SoundState.UNMUTESOUND);
		Assert.All(sources, s => Assert.False(s.mute));
	}

	[Fact]
	public void MenuScreensSwitchInOrderAndTheLastLoadsTheLevel()
	{
		// Each screen is tagged with its own name so it can be found.
		foreach (string screen in new[] { "MainMenu", "ModeSelection", "LevelSelectionMenu", "PlayerSelectionMenu", "Loading" }) Menu(screen, screen);
		MenuManager menus = MenuManager.Instance;
		menus.StartMenu();
		Host.RunFrames(1);

		menus.SwitchNextMenu();
		Host.RunFrames(1);
		Assert.Null(GameObject.FindWithTag("MainMenu"));
		Assert.NotNull(GameObject.FindWithTag("ModeSelection"));
		menus.SwitchNextMenu();
		menus.SwitchNextMenu();
		Host.RunFrames(1);
		Assert.Equal(State.PLAYERSELECTIONMENU, GameManager.Instance.GetCurrentGameState());
		// After three switches only one of the four selection screens is still open.
		Assert.Single(new[] { "MainMenu", "ModeSelection", "LevelSelectionMenu", "PlayerSelectionMenu" }, t => GameObject.FindWithTag(t) != null);

		// Skipping back from player selection lands on ModeSelection, passing over level
		// selection; one plain step back then reaches MainMenu.
		menus.SkipPreviousMenu();
		Host.RunFrames(1);
		Assert.NotNull(GameObject.FindWithTag("ModeSelection"));
		menus.SwitchPreviousMenu();
		Host.RunFrames(1);
		Assert.NotNull(GameObject.FindWithTag("MainMenu"));

		menus.SwitchNextMenu();
		menus.SwitchNextMenu();
		menus.SwitchNextMenu();
		menus.SwitchNextMenu();
		Host.RunFrames(1);
		Assert.NotNull(GameObject.FindWithTag("Loading"));
		Assert.Null(GameObject.FindWithTag("PlayerSelectionMenu"));
		// Loading waits about a second: nothing is loaded at 0.9 s, and Horse_Racing is loaded by
		// 1.1 s.
		Host.RunFor(0.9f);
		Assert.Equal("", Application.loadedLevelName);
		Host.RunFor(0.2f);
		Assert.Equal("Horse_Racing", Application.loadedLevelName);
	}

	[Fact]
	public void VehicleMenuIsTheLastScreenWhenPresent()
	{
		Menu("VehicleSelectionMenu", "VehicleSelectionMenu");
		// With the vehicle menu marked present, the next screen after player selection is the
		// vehicle menu.
		MenuManager.Instance.isVehicleMenuPresent = true;
		GameManager.Instance.ChangeState(State.PLAYERSELECTIONMENU);
		MenuManager.Instance.SwitchNextMenu();
		Host.RunFrames(1);
		Assert.NotNull(GameObject.FindWithTag("VehicleSelectionMenu"));
	}

	[Fact]
	public void FadeInCoversThenUncoversTheSwitch()
	{
		GameObject image = new GameObject("FadingImage", typeof(Image));
		FaddingMenu fading = new GameObject("Fader").AddComponent<FaddingMenu>();
		fading.FadingImage = image;
		Host.RunFrames(1);
		// The fade image is hidden after the first frame.
		Assert.False(image.activeSelf);

		fading.FadeIn();
		Image overlay = image.GetComponent<Image>();
		Host.RunFor(0.5f);
		// Alpha holds at 1 through the first second, is back to 0 by 1.6 s, and the image is
		// hidden only a little after that.
		Assert.Equal(1f, overlay.canvasRenderer.GetAlpha(), 3);
		Host.RunFor(0.5f);
		Assert.Equal(1f, overlay.canvasRenderer.GetAlpha(), 3);
		Host.RunFor(0.6f);
		Assert.Equal(0f, overlay.canvasRenderer.GetAlpha(), 3);
		Assert.True(image.activeSelf);
		Host.RunFor(0.15f);
		Assert.False(image.activeSelf);
	}

	[Fact]
	public void SecondManagerInASceneDestroysItself()
	{
		GameManager first = new GameObject("First").AddComponent<GameManager>();
		GameManager second = new GameObject("Second").AddComponent<GameManager>();
		Host.RunFrames(1);
		// The later GameManager destroys itself within a frame; Unity's overloaded == reports the
		// destroyed component as null.
		Assert.True(second == null);
		Assert.Same(first, GameManager.Instance);
	}
}
