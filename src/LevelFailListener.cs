/*
 * Runs the level-failed menu. Awake fades its children in and stops the movement sounds. When
 * Item1Speed, Item1Jump and Item1Stamina are all 10, it also swaps the heading, hides the upgrade
 * button and moves the home and retry buttons. Start flags the failure, logs a fail progression
 * event with a one-based level number and switches the sound state to LEVELFAIL. The handlers
 * unmute music when sound is on, reset time scale, then return to the menu scene, reload through
 * the MenuManager, or skip. Skipping advances the level and episode indices in UserPrefs, treating
 * level index 24 as an episode's last.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelFailListener : MonoBehaviour
{
	private GameObject manager;
	Image[] Images;
	Text[] Text;
	FadeInOut fadeInOut;
	
	public Button btnUpgrade;
	public Button btn_Home;
	public Button btn_retry;
	
	public Text LevelFailText;
	
	void Awake()
	{
		fadeInOut = GameObject.FindWithTag("Manager").GetComponent<FadeInOut>();
		Images = GetComponentsInChildren<Image>();
		Text = GetComponentsInChildren<Text>();
		fadeInOut.CrossFade(Text, Images, 0, 0);
		fadeInOut.CrossFade(Text, Images, 1, 1);
		
		// With all three stats at 10 there is nothing left to upgrade. The button is hidden and
		// made non-interactive, and home and retry move to -101 and 106 on the x axis at y -261.
		if(UserPrefs.Item1Speed == 10 && UserPrefs.Item1Jump == 10 && UserPrefs.Item1Stamina == 10)
		{
			LevelFailText.text = "Better Luck Next Time";
			btnUpgrade.GetComponent<Image>().enabled = false;
			btnUpgrade.interactable = false;
			btn_Home.GetComponent<RectTransform>().anchoredPosition = new Vector2 (-101, -261);
			btn_retry.GetComponent<RectTransform>().anchoredPosition = new Vector2 (106, -261);

		}
		SingeltonBase<SoundManager>.Instance.stopRunSound();
		SingeltonBase<SoundManager>.Instance.stopWalkSound();
		SingeltonBase<SoundManager>.Instance.stopFastRunSound();
	}
	void Start ()
	{
		manager = GameObject.FindWithTag("Manager");
		Variables.isLevelFail = true;	
		// The saved index is zero-based, so currentLevel 0 is logged as mission "1".
		string missionNumber = (UserPrefs.currentLevel + 1).ToString();
		
		SingeltonBase<GAManager>.Instance.LogProgressionEvent(GameAnalyticsSDK.GAProgressionStatus.Fail, "WildWest", "WildWest", missionNumber, 0);
		
		SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.LEVELFAIL);
		
		// Music is muted here only when sound is on. Each handler below unmutes it under the same
		// condition.
		if(UserPrefs.isSound)
			SingeltonBase<SoundManager>.Instance.muteMusicExceptEffectSource();
		
	}
	
	public void onHomeBtnClick()
	{
		if(UserPrefs.isSound)
			SingeltonBase<SoundManager>.Instance.UnMuteMusic();
		
		Time.timeScale = 1;
		
		SingeltonBase<AdsManager>.Instance.ShowMopubAdOnLevelEnd();
		
		Destroy( GameObject.FindWithTag("LevelFail"));
		SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.MODESELECTION);
		Application.LoadLevel("MenuScene");
	}

	public void onRetryBtnClick()
	{
		if(UserPrefs.isSound)
			SingeltonBase<SoundManager>.Instance.UnMuteMusic();
		
		Time.timeScale = 1;
		
		SingeltonBase<AdsManager>.Instance.ShowMopubAdOnLevelEnd();
		
		// The HUD goes with the menu, and a Loading screen is shown while the MenuManager reloads
		// after a 1-second delay.
		Destroy( GameObject.FindWithTag("LevelFail"));
		Destroy( GameObject.FindWithTag("Hud"));
		Instantiate(Resources.Load("uGUIMenus/Loading"));
		// Run by the MenuManager: this menu is destroyed above, and its coroutines with it.
		SingeltonBase<MenuManager>.Instance.StartCoroutine(SingeltonBase<MenuManager>.Instance.LoadScene(1f));
		
		// A purchased double reward is consumed by retrying. The flag is cleared and saved.
		if(UserPrefs.isDoubleRewardPurchased == true)
		{
			UserPrefs.isDoubleRewardPurchased = false;
			UserPrefs.Save();
		}
	}
	
	public void onSkipBtnClick()
	{
		if(UserPrefs.isSound)
			SingeltonBase<SoundManager>.Instance.UnMuteMusic();
		
		Time.timeScale = 1;
		ShowSkipMenu();	
	}
	
	public void onUpgradeBtnClick()
	{
		if(UserPrefs.isSound)
			SingeltonBase<SoundManager>.Instance.UnMuteMusic();
		
		Time.timeScale = 1;
		SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.PLAYERSELECTIONMENU);
		Application.LoadLevel("MenuScene");
	}
	
	public void onCloseBtnClick()
	{
		if(UserPrefs.isSound)
			SingeltonBase<SoundManager>.Instance.UnMuteMusic();
	
		Time.timeScale = 1;
		Destroy (GameObject.FindWithTag("LevelFail"));
	}
	
	private void switchMenu()
	{

	}
	
	private void ShowSkipMenu()
	{
		
		// currentLevel + 1 > 24 means the last level of the episode. The next episode is at index
		// currentEpisode, since the current one uses currentEpisode - 1. If it exists and is still
		// locked, the state becomes LEVELSKIP; otherwise play returns to mode selection.
		if(UserPrefs.currentLevel + 1 > 24)
		{
			
			if(UserPrefs.currentEpisode < UserPrefs.unlockLevelsArrays.Length && UserPrefs.episodeUnlockArray[UserPrefs.currentEpisode] == false)
			{
				SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.LEVELSKIP);
			}
			
				else 
			{
				SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.MODESELECTION);
				Application.LoadLevel("MenuScene");
			}
			
		}
		else if(UserPrefs.currentLevel + 1 < UserPrefs.unlockLevelsArrays[UserPrefs.currentEpisode - 1])
		{
			// Reached when the next level is already unlocked. For example, currentLevel 3 gives
			// 4, which is below an unlocked count of 6, so play moves straight on.
			NextLevel();
		}
		else if(GameObject.FindGameObjectWithTag("LockedLevelSkip") == false)
		{
			// Otherwise the locked-skip prompt is created, but only if no object tagged
			// "LockedLevelSkip" exists yet.
			Instantiate(Resources.Load("uGUIMenus/LockedLevelSkip"));
		}
		
	}
	
	public void NextLevel()
	{
		if(UserPrefs.currentLevel + 1 > 24)
		{
			//Unlocking next episode's first level
			if(UserPrefs.currentEpisode < UserPrefs.unlockLevelsArrays.Length)
			{
				// Example: episode 1 at level 24. episodeUnlockArray[1] becomes true,
				// currentEpisode becomes 2, and the level goes to -1 and then to 0 in
				// LevelOfNextEp.
				UserPrefs.episodeUnlockArray[UserPrefs.currentEpisode] = true;
				UserPrefs.currentEpisode++;
				// Set to -1 here and incremented in LevelOfNextEp, so the next episode starts at its
				// first level, index 0.
				UserPrefs.currentLevel = -1;
				UserPrefs.Save();
				LevelOfNextEp();
			}	
			else 
			{
				SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.MODESELECTION);
				Application.LoadLevel("MenuScene");
			}
		}
		else
		{
			UserPrefs.currentLevel = UserPrefs.currentLevel + 1;			
			setMissionType();
			SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.GAMEPLAY);
			// The level index is advanced first, so the scene loaded with no delay plays the next
			// level.
			StartCoroutine(SingeltonBase<MenuManager>.Instance.LoadScene(0f));
		}
	}
	
	private void LevelOfNextEp()
	{
		UserPrefs.currentLevel = UserPrefs.currentLevel + 1;	
		// Saved again, since NextLevel saved the -1 it set before this increment.
		UserPrefs.Save();
		
		// If a vehicle menu is present, the player goes through vehicle selection in the menu
		// scene instead of loading play directly.
		if(SingeltonBase<MenuManager>.Instance.isVehicleMenuPresent)
		{
			SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.VEHICLESELECTIONMENU);			
			Application.LoadLevel("MenuScene");
		}
		else
		{
			SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.GAMEPLAY);
			StartCoroutine(SingeltonBase<MenuManager>.Instance.LoadScene(0f));
		}
	}

	private void UnlockNextEpisode()
	{
		// From level index 24 up, and only when a next episode exists, it marks that episode
		// unlocked. It then sets the current episode's unlocked count to 6 and the next episode's
		// to 1; with currentEpisode 1 that is entries 0 and 1.
		if( UserPrefs.currentLevel >= 24)
		{
			Debug.Log("Next Episode Unlocked");
			
			if(UserPrefs.currentEpisode < UserPrefs.unlockLevelsArrays.Length)
			{
				UserPrefs.episodeUnlockArray[UserPrefs.currentEpisode] = true;
				UserPrefs.unlockLevelsArrays[UserPrefs.currentEpisode-1] = 6 ;
				
				UserPrefs.unlockLevelsArrays[UserPrefs.currentEpisode] = 1 ;
				UserPrefs.Save();
			}
		}
    }
	
	private void setMissionType()
	{

	}
}
