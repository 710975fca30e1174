using UnityEngine;

/// <summary>
/// Keeps the game state and hands each change on: a new state opens its menu through
/// SubMenuManager, a sound state is played through SoundManager.
/// </summary>
public class GameManager : SingeltonBase<GameManager>
{
	public enum GameState
	{
		MAINMENU, MODESELECTION, LEVELSELECTIONMENU, PLAYERSELECTIONMENU, VEHICLESELECTIONMENU,
		LOADING, GAMEPLAY, TUTORIAL, ATTACKINSTRUCTIONS, BUYMOREHINTS, CAMERAROTATION, PAUSED, PAUSEMENU,
		LEVELSETTINGS, LEVELCOMPLETE, LEVELFAIL, CRASHED, TIMEOVER, LEVELSKIP, LOCKEDLEVELUNLOCK,
		EPISODEUNLOCK, UNLOCKALLLEVELS, OUTOFCOINS, RATEUS, STORE, THANKYOU
	}

	public enum SoundState
	{
		NONE, MENUSOUND, BUTTONCLICKSOUND, HITSOUND, WATERSPLASHSOUND, LEVELFAIL, NEIGHSOUND,
		PLAYERATTACKSOUND, UNMUTESOUND
	}

	// The game starts at the main menu.
	private GameState currentGameState = GameState.MAINMENU;
	private GameState previousGameState = GameState.MAINMENU;

	public GameState GetCurrentGameState()
	{
		return currentGameState;
	}

	public GameState GetPreviousGameState()
	{
		return previousGameState;
	}

	public void ChangeState(GameState state)
	{
		previousGameState = currentGameState;
		currentGameState = state;
		SingeltonBase<SubMenuManager>.Instance.SwitchMenu(state);
	}

	public void ChangeState(SoundState sound)
	{
		SingeltonBase<SoundManager>.Instance.PlaySound(sound);
	}

	public void ChangeState(SoundState sound, GameState state)
	{
		ChangeState(sound);
		ChangeState(state);
	}

	public void PurchasePackage(string productId)
	{
		SingeltonBase<StoreManager>.Instance.PurchaseProduct(productId);
	}
}
