/*
 * Maps game states to menu prefabs. SwitchMenu first removes the menu of the GameManager's
 * previous state, then loads a prefab from Resources under uGUIMenus and instantiates it for the
 * new state. Removal finds each menu by tag, so a prefab's tag must match the tag
 * DestoryPreviousMenu searches for. Some states open nothing, and a few depend on stored user
 * settings or on the state that came before. The previous state is read from GameManager rather
 * than passed in, so it must already name the state being left when SwitchMenu runs.
 */
using UnityEngine;

/// <summary>
/// A simple manager class to determine when to display the correct sub menu depending on the state of the game
/// </summary>
public class SubMenuManager : SingeltonBase<SubMenuManager>
{
    public SubMenuManager() { }

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }
	
	/// <summary>
	/// Switchs the menu based on the current game state
	/// </summary>
	/// <param name="currentGameState">Current game state.</param>
    public void SwitchMenu(GameManager.GameState currentGameState) {
        // Teardown runs before the new prefab exists, so a tag search can only hit the old menu.
        // If the steps were reversed, LEVELSKIP followed by LOCKEDLEVELUNLOCK, which both use the
        // LockedLevelSkip tag, could find and destroy the new menu instead.
        DestoryPreviousMenu(SingeltonBase<GameManager>.Instance.GetPreviousGameState());
        
        // States without a case here, as well as GAMEPLAY and BUYMOREHINTS, open no menu; only the
        // teardown takes effect.
        switch (currentGameState) { 
            case GameManager.GameState.LEVELCOMPLETE:
                // Resources.Load returns null when no asset exists at the path, and Instantiate
                // then throws, so each path must name a prefab under a Resources/uGUIMenus folder.
                Instantiate(Resources.Load("uGUIMenus/LevelComplete"));
                break;
			
		    case GameManager.GameState.LEVELFAIL:
                Instantiate(Resources.Load("uGUIMenus/LevelFail"));
                break;
			
			case GameManager.GameState.CRASHED:
                Instantiate(Resources.Load("uGUIMenus/LevelCrash"));
                break;

            case GameManager.GameState.LEVELSKIP:
                // Uses the same prefab as LOCKEDLEVELUNLOCK; both states remove it by the
                // LockedLevelSkip tag.
                Instantiate(Resources.Load("uGUIMenus/LockedLevelSkip"));
                break;

            case GameManager.GameState.OUTOFCOINS:
                Instantiate(Resources.Load("uGUIMenus/LevelOutOfCoins"));
                break;

            case GameManager.GameState.TIMEOVER:
                Instantiate(Resources.Load("uGUIMenus/LevelOutOfFuel"));
                break;

            case GameManager.GameState.RATEUS:
			// Once UserPrefs.isRatesUS is set, the rating prompt is skipped and this state shows
			// nothing.
			if(!UserPrefs.isRatesUS){
                Instantiate(Resources.Load("uGUIMenus/RateUsConfirmation"));
			}
                break;
			
			
			case GameManager.GameState.LEVELSETTINGS:
                Instantiate(Resources.Load("uGUIMenus/LevelSettings"));
                break;
			
			case GameManager.GameState.PAUSEMENU:
                Instantiate(Resources.Load("uGUIMenus/PauseMenu"));
                break;

            case GameManager.GameState.THANKYOU:
                Instantiate(Resources.Load("uGUIMenus/LevelThankyou"));
                break;

            case GameManager.GameState.EPISODEUNLOCK:
                Instantiate(Resources.Load("uGUIMenus/LevelUnlockEpisode"));
                break;

            case GameManager.GameState.STORE:
                // Entering the store from THANKYOU creates no store menu, but the Store:Open
                // design event below is logged either way.
                if (SingeltonBase<GameManager>.Instance.GetPreviousGameState() != GameManager.GameState.THANKYOU)
                {
                    Instantiate(Resources.Load("uGUIMenus/StoreMenu"));
                    
                }

                //Log Design Event
                GAManager.Instance.LogDesignEvent("Store:Open");
                break;

            case GameManager.GameState.GAMEPLAY:
                break;



            case GameManager.GameState.UNLOCKALLLEVELS:
			
                Instantiate(Resources.Load("uGUIMenus/UnlockAllLevels"));
                break;
				
				
            case GameManager.GameState.LOCKEDLEVELUNLOCK:
                Instantiate(Resources.Load("uGUIMenus/LockedLevelSkip"));
                break;
                
            case GameManager.GameState.PAUSED:
                Instantiate(Resources.Load("uGUIMenus/ParkingAchieved"));
                break;
                
                
            case GameManager.GameState.TUTORIAL:
                // The instruction appears only when accelerometerFactor is exactly 1 and no object
                // tagged AttackInstruction exists yet, which prevents a second copy. Otherwise the
                // game moves straight on to GAMEPLAY and challengeState is cleared.
                if(UserPrefs.accelerometerFactor == 1&&GameObject.FindWithTag("AttackInstruction")==null) {
                    Instantiate(Resources.Load("uGUIMenus/AttackInstruction"));
                }else{
                    SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.GAMEPLAY);
                    Variables.challengeState=false;
                }
                break;
                
            case GameManager.GameState.ATTACKINSTRUCTIONS:
			// Unlike TUTORIAL, this state does no check for an existing instruction before
			// creating one.
			Instantiate(Resources.Load("uGUIMenus/AttackInstruction"));
                break;

            case GameManager.GameState.BUYMOREHINTS:

                break;
             
			
		}
		

		
	}
	#region destorymenumethods
	/// <summary>
	/// Destories the previous menu when the next menu appears
	/// </summary>
	/// <param name="previousGameState">Previous game state.</param>
    public void DestoryPreviousMenu(GameManager.GameState previousGameState) { 
        // Only the states with a search below have their menu removed. LEVELCOMPLETE, RATEUS and
        // every state without a case remove nothing here.
        switch (previousGameState) { 
		
		    case GameManager.GameState.LEVELCOMPLETE:
                break;
			
			case GameManager.GameState.CRASHED:
                // Every removal follows the same pattern: find one object by the menu's tag and
                // destroy it. FindWithTag returns a single match, so if two objects share a tag,
                // one call removes only one of them.
                GameObject crashedLevelMenu = GameObject.FindWithTag("LevelCrash");
                if (crashedLevelMenu != null)
                {
                    Destroy(crashedLevelMenu);
                } 
                break;

            case GameManager.GameState.LEVELSKIP:
                GameObject levelSkipMenu = GameObject.FindWithTag("LockedLevelSkip");
                if (levelSkipMenu != null)
                {
                    Destroy(levelSkipMenu);
                } 
                break;

            case GameManager.GameState.OUTOFCOINS:
                GameObject outOfCoins = GameObject.FindWithTag("LevelOutOfCoins");
                if (outOfCoins != null)
                {
                    Destroy(outOfCoins); 
                }
                break;

            case GameManager.GameState.TIMEOVER:
                GameObject parkfail = GameObject.FindWithTag("LevelOutOfFuel");
                if (parkfail != null)
                {
                    Destroy(parkfail);
                } 
                break;

            case GameManager.GameState.RATEUS:
                break;
			
			case GameManager.GameState.LEVELSETTINGS:
                GameObject levelExitMenu = GameObject.FindWithTag("LevelSettings");
                if (levelExitMenu != null)
                {
                    Destroy(levelExitMenu);
                }
                break;
			
			case GameManager.GameState.PAUSEMENU:
                // PAUSEMENU searches for the LevelExit tag rather than PauseMenu, so the PauseMenu
                // prefab must carry that tag to be removed.
                GameObject pauseMenu = GameObject.FindWithTag("LevelExit");
                if (pauseMenu != null)
                {
                    Destroy(pauseMenu); 
                }
                break;

            case GameManager.GameState.THANKYOU:
                GameObject thankyou = GameObject.FindWithTag("LevelThankyou");
                if (thankyou != null)
                {
                    Destroy(thankyou);
                } 
                break;

            case GameManager.GameState.EPISODEUNLOCK:
                GameObject unlock = GameObject.FindWithTag("LevelUnlockEpisode");
                if (unlock != null)
                {
                    Destroy(unlock);
                } 
                break;

            case GameManager.GameState.STORE:
                GameObject storeMenu = GameObject.FindWithTag("StoreMenu");
                if (storeMenu != null)
                {
                    Destroy(storeMenu);
                }
                break;

            case GameManager.GameState.UNLOCKALLLEVELS:
				GameObject unlockAllLevelsMenu = GameObject.FindWithTag("UnlockAllLevels");
                Destroy(unlockAllLevelsMenu);
				break;

            case GameManager.GameState.LOCKEDLEVELUNLOCK:

                GameObject levelSkipMenu2 = GameObject.FindWithTag("LockedLevelSkip");
                Destroy(levelSkipMenu2);
                break;





            // Any other state leaves the scene untouched.
            default:
			break;
		
}

	}
#endregion
    public void EnableBackground() { 
    
    
    
    }
	
}
