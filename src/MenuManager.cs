using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Opens the menu scene's screens in order: main menu, mode selection, level selection, player
/// selection and, when present, vehicle selection. Each screen is a "uGUIMenus/..." prefab; the
/// screen shown is the current game state's.
/// </summary>
public class MenuManager : SingeltonBase<MenuManager>
{
	public bool isVehicleMenuPresent;

	private GameObject currentMenu;

	// The first manager of the game's start: the saved settings are loaded before anything reads them.
	public override void Awake()
	{
		base.Awake();
		UserPrefs.Load();
	}

	private List<GameManager.GameState> Screens()
	{
		List<GameManager.GameState> screens = new List<GameManager.GameState> {
			GameManager.GameState.MAINMENU,
			GameManager.GameState.MODESELECTION,
			GameManager.GameState.LEVELSELECTIONMENU,
			GameManager.GameState.PLAYERSELECTIONMENU
		};
		if (isVehicleMenuPresent)
			screens.Add(GameManager.GameState.VEHICLESELECTIONMENU);
		return screens;
	}

	/// <summary>
	/// Called when the menu scene begins: opens the screen of the current game state, or the main
	/// menu when the state is not a screen.
	/// </summary>
	public void StartMenu()
	{
		GameManager.GameState state = SingeltonBase<GameManager>.Instance.GetCurrentGameState();
		OpenMenu(Screens().Contains(state) ? state : GameManager.GameState.MAINMENU);
	}

	/// <summary>
	/// Past the last screen the level is loaded.
	/// </summary>
	public void SwitchNextMenu()
	{
		List<GameManager.GameState> screens = Screens();
		int next = screens.IndexOf(SingeltonBase<GameManager>.Instance.GetCurrentGameState()) + 1;
		if (next < screens.Count)
		{
			OpenMenu(screens[next]);
		}
		else
		{
			Destroy(currentMenu);
			Instantiate(Resources.Load("uGUIMenus/Loading"));
			SingeltonBase<GameManager>.Instance.ChangeState(GameManager.GameState.GAMEPLAY);
			StartCoroutine(LoadScene(1f));
		}
	}

	public void SwitchPreviousMenu()
	{
		SwitchBack(1);
	}

	public void SkipPreviousMenu()
	{
		SwitchBack(2);
	}

	private void SwitchBack(int steps)
	{
		List<GameManager.GameState> screens = Screens();
		int previous = screens.IndexOf(SingeltonBase<GameManager>.Instance.GetCurrentGameState()) - steps;
		OpenMenu(screens[Mathf.Clamp(previous, 0, screens.Count - 1)]);
	}

	private void OpenMenu(GameManager.GameState screen)
	{
		Destroy(currentMenu);
		SingeltonBase<GameManager>.Instance.ChangeState(screen);
		currentMenu = (GameObject)Instantiate(Resources.Load("uGUIMenus/" + MenuName(screen)));
	}

	private string MenuName(GameManager.GameState screen)
	{
		switch (screen)
		{
			case GameManager.GameState.MODESELECTION:
				return "ModeSelection";
			case GameManager.GameState.LEVELSELECTIONMENU:
				return "LevelSelectionMenu";
			case GameManager.GameState.PLAYERSELECTIONMENU:
				return "PlayerSelectionMenu";
			case GameManager.GameState.VEHICLESELECTIONMENU:
				return "VehicleSelectionMenu";
			default:
				return "MainMenu";
		}
	}

	public IEnumerator LoadScene(float delay)
	{
		yield return new WaitForSeconds(delay);
		Application.LoadLevel("Horse_Racing");
	}
}
