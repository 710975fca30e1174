/*
 * Drives the in-level pause and exit menu. On creation it fades its child images and texts in,
 * sets the sound and music toggle sprites from the saved preferences, marks the game paused and
 * mutes whichever audio channels the player has enabled. Each exit handler first brings audio back
 * in line with the preferences and resets time scale to 1. It then either resumes play by
 * destroying the object tagged "LevelExit" or hands the GameManager a new state and loads another
 * scene. Start and BtnOnClick choose their work from the name of the GameObject this component
 * sits on.
 */
using UnityEngine;
using UnityEngine.UI;
using SIS;
using UnityEngine.Events;
using UnityEngine.EventSystems;

public class LevelExitListener : MonoBehaviour {

	private GameObject manager;
	private Refrences refObj;
	/// <summary>
	/// First Scrollbar among the children; its value is copied from the player's turnSpeed in Start
	/// and written back by TiltSensitivityChanged.
	/// </summary>
	private Scrollbar TiltSensitivityBar;
	
	/// <summary>
	/// Every Image and Text under this menu, gathered once in Awake and passed to FadeInOut as one
	/// group.
	/// </summary>
	Image[] Images;
	Text[] Text;
	
	FadeInOut fadeInOut;
	/// <summary>
	/// EventHandler on the object tagged "Hud"; its own Text and Images are faded back in when play
	/// resumes or moves on.
	/// </summary>
	EventHandler handle;
	private GameObject btnMusic;
	private GameObject btnSound;
	
	private ReferenceScript references;
	
	void Awake()
	{
		handle = GameObject.FindWithTag("Hud").GetComponent<EventHandler>();
	    Images = GetComponentsInChildren<Image>();
		Text = GetComponentsInChildren<Text>();
		fadeInOut = GameObject.FindWithTag("Manager").GetComponent<FadeInOut>();
		// The first call passes 0 and 0, the second 1 and .5f, so the children start from the
		// first setting and then move to the second over half a second.
		fadeInOut.CrossFade(Text, Images, 0, 0);
		fadeInOut.CrossFade(Text, Images, 1, .5f);
		
		TiltSensitivityBar = gameObject.GetComponentInChildren<Scrollbar>();
		
		btnMusic = GameObject.FindWithTag("btnMusic");
		btnSound = GameObject.FindWithTag("btnSound");
		// A Referrer is created from Resources when none is in the scene, so references is set for
		// the sprite lookups below and for SetSound and SetMusic later.
		if(GameObject.FindWithTag("Referrer") == null)
		{
			GameObject go = (GameObject)Instantiate(Resources.Load("Referrer"));
			references = go.GetComponent<ReferenceScript>();
		}
		else
		{
			references = GameObject.FindWithTag("Referrer").GetComponent<ReferenceScript>();
		}
		

		// The sprite mirrors the saved flag: isSound false shows "sound-off" and true shows
		// "sound-on". Music works the same way below.
		if(UserPrefs.isSound==false)
		{
			btnSound.GetComponent<Image>().sprite = references.GetSprite("sound-off");
		}
		else
		{
			btnSound.GetComponent<Image>().sprite = references.GetSprite("sound-on");
		}
		
		if(UserPrefs.isMusic==false)
		{
			btnMusic.GetComponent<Image>().sprite = references.GetSprite("music-off");
		}
		else
		{
			btnMusic.GetComponent<Image>().sprite = references.GetSprite("music-on");
		}
		
	}
	void Start () {
		
		// refObj is only assigned here, so TiltSensitivityChanged depends on Start having run
		// first.
		refObj = GameObject.FindWithTag("Manager").GetComponent<Refrences>();
		
		// The bar is seeded only when both a player and a scrollbar exist. Otherwise it keeps its
		// own value.
		if(refObj.Player)
		{
			if(TiltSensitivityBar)
			{
				TiltSensitivityBar.value = refObj.Player.GetComponent<PlayerController>().turnSpeed;
			}
		}
		manager = GameObject.FindWithTag("Manager");
		
		// Only the object named "btnCancel" logs the exit event and enables the background, and
		// only "btn_Restart" shows the level-end ad.
		if(this.name.Equals("btnCancel"))
		{
			SingeltonBase<GAManager>.Instance.LogDesignEvent("Gameplay:LevelExitStart");
			SingeltonBase<SubMenuManager>.Instance.EnableBackground();
		}
	
		if(this.name.Equals("btn_Restart"))
		{
			SingeltonBase<AdsManager>.Instance.ShowMopubAdOnLevelEnd();
		}
		
		Variables.isPaused = true;
		
		// Only channels the player has switched on are muted here. Every handler below unmutes
		// exactly those channels again.
		if(UserPrefs.isSound)
		{
			SingeltonBase<SoundManager>.Instance.MuteSound();
		}
		if(UserPrefs.isMusic)
		{
			SingeltonBase<SoundManager>.Instance.MuteMusic();
		}
		
	}
	
	public void onHomeBtnClick()
	{
		
		// Mutes or unmutes each channel to match its preference, which SetSound or SetMusic may
		// have changed while the menu was open.
		if(UserPrefs.isSound)
			SingeltonBase<SoundManager>.Instance.UnMuteSound();
		else
			SingeltonBase<SoundManager>.Instance.MuteSound();
		
		if(UserPrefs.isMusic)
			SingeltonBase<SoundManager>.Instance.UnMuteMusic();
		else
			SingeltonBase<SoundManager>.Instance.MuteMusic();
		
		// Time.timeScale is global and survives scene loads, so it is reset before leaving.
		Time.timeScale = 1;
		
		SingeltonBase<AdsManager>.Instance.ShowMopubAdOnLevelEnd();
		
		SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.MODESELECTION);
		Application.LoadLevel("MenuScene");
	}
	
	public void onRetryBtnClick()
	{
		if(UserPrefs.isSound)
			SingeltonBase<SoundManager>.Instance.UnMuteSound();
		else
			SingeltonBase<SoundManager>.Instance.MuteSound();
		
		if(UserPrefs.isMusic)
			SingeltonBase<SoundManager>.Instance.UnMuteMusic();
		else
			SingeltonBase<SoundManager>.Instance.MuteMusic();
		
		// Player input and the looping run, fast-run and walk sounds are stopped before the
		// loading screen appears.
		GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerController>().enabled = false;
		SingeltonBase<SoundManager>.Instance.stopRunSound();
		SingeltonBase<SoundManager>.Instance.stopFastRunSound();
		SingeltonBase<SoundManager>.Instance.stopWalkSound();
		Time.timeScale = 1;
		// isPaused is reached through the type, so it outlives the reload and is cleared here.
		Variables.isPaused = false;
		Instantiate(Resources.Load("uGUIMenus/Loading"));
		
		SingeltonBase<AdsManager>.Instance.ShowMopubAdOnLevelEnd();
		setMissionType();
		SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.LOADING);
		// Run by the MenuManager: the LOADING state destroys this menu, and its coroutines with it.
		SingeltonBase<MenuManager>.Instance.StartCoroutine(SingeltonBase<MenuManager>.Instance.LoadScene(1f));
	}
	
	public void onNextBtnClick()
	{
		if(UserPrefs.isSound)
			SingeltonBase<SoundManager>.Instance.UnMuteSound();
		else
			SingeltonBase<SoundManager>.Instance.MuteSound();
		
		if(UserPrefs.isMusic)
			SingeltonBase<SoundManager>.Instance.UnMuteMusic();
		else
			SingeltonBase<SoundManager>.Instance.MuteMusic();
		
		fadeInOut.CrossFade(Text, Images, 1, .5f);
		fadeInOut.CrossFade(handle.Text, handle.Images, 1, .3f);
		Time.timeScale = 1;
		SingeltonBase<AdsManager>.Instance.ShowMopubAdOnLevelEnd();
		SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.MAINMENU);
		Application.LoadLevel("MenuScene");
	}
	
	public void BtnOnClose()
	{
		
		if(UserPrefs.isSound)
			SingeltonBase<SoundManager>.Instance.UnMuteSound();
		else
			SingeltonBase<SoundManager>.Instance.MuteSound();
		
		if(UserPrefs.isMusic)
			SingeltonBase<SoundManager>.Instance.UnMuteMusic();
		else
			SingeltonBase<SoundManager>.Instance.MuteMusic();
		
		// Resumes in place without a scene load. The HUD is faded back, PauseResume unfreezes and
		// resumes, this menu is destroyed, and the state returns to GAMEPLAY.
		fadeInOut.CrossFade(handle.Text, handle.Images, 1, .3f);
        Time.timeScale = 1;
        Variables.isPaused = false;
        manager.GetComponent<PauseResume>().UnFreeze();
        manager.GetComponent<PauseResume>().resumeGame();
        Destroy(GameObject.FindWithTag("LevelExit"));
		
		SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.GAMEPLAY);
	}

	public void SetSound()
	{
		SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND);
		// Looked up again by tag when the field is null or points to a destroyed object, both of
		// which Unity's null check reports.
		if(btnSound == null)
		{
			btnSound = GameObject.FindWithTag("btnSound");
		}
		
		// Flips the saved flag, swaps the sprite to match, then persists with Save. Audio itself
		// is only applied when the menu is left.
		if(UserPrefs.isSound == true)
		{
			UserPrefs.isSound = false;
			btnSound.GetComponent<Image>().sprite = references.GetSprite("sound-off");
		}
		else
		{
			UserPrefs.isSound = true;
			btnSound.GetComponent<Image>().sprite = references.GetSprite("sound-on");
		}
		
		UserPrefs.Save();
		
	}
	
	public void SetMusic()
	{
		SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND);
		if(btnMusic == null)
		{
			btnMusic = GameObject.FindWithTag("btnMusic");
		}
		
		if(UserPrefs.isMusic == true)
		{
			UserPrefs.isMusic = false;
			btnMusic.GetComponent<Image>().sprite = references.GetSprite("music-off");
		}
		else
		{
			UserPrefs.isMusic = true;
			btnMusic.GetComponent<Image>().sprite = references.GetSprite("music-on");
		}
		
		UserPrefs.Save();
		
	}

	public void BtnOnClick()
    {
		
		if(UserPrefs.isSound)
			SingeltonBase<SoundManager>.Instance.UnMuteSound();
		else
			SingeltonBase<SoundManager>.Instance.MuteSound();
		
		if(UserPrefs.isMusic)
			SingeltonBase<SoundManager>.Instance.UnMuteMusic();
		else
			SingeltonBase<SoundManager>.Instance.MuteMusic();
		
        // The name picks one branch. Any other name only restores audio.
        if(this.name.Equals("btn_Resume") || this.name.Equals("No_Btn"))
        {
            
            fadeInOut.CrossFade(handle.Text, handle.Images, 1, .3f);
            Time.timeScale = 1;
            Variables.isPaused = false;
            Destroy( GameObject.FindWithTag("LevelExit"));
			SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.GAMEPLAY);
        }
		
		// Application.LoadLevel finishes its load later in the frame, so the ChangeState and
		// setMissionType calls after it still run in this scene.
		if (this.name.Equals("btn_Restart"))
		{
			SingeltonBase<AdsManager>.Instance.ShowMopubAdOnLevelEnd();
			Time.timeScale = 1;
			SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND);
			Variables.isPaused = false;
			Application.LoadLevel("Horse_Racing");
			SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.GAMEPLAY);
			setMissionType();

		}
		
		// Unlike the resume branches, this one also calls Variables.Reset and sets SoundState.NONE
		// before loading the menu scene.
		if (this.name.Equals("btn_Home"))
        {
            SingeltonBase<AdsManager>.Instance.ShowMopubAdOnLevelEnd();
			
            Variables.isPaused = false;
            Destroy( GameObject.FindWithTag("LevelExit"));
            manager.GetComponent<PauseResume>().UnFreeze();
            manager.GetComponent<PauseResume>().resumeGame();
			Time.timeScale = 1;
			SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.NONE);
			Variables.Reset();
			Application.LoadLevel("MenuScene");
			SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.MAINMENU);
        }
		
		// Only resets time and changes state. No scene is loaded and the menu stays.
		if (this.name.Equals("btn_LevelSelection"))
        {
            Time.timeScale = 1;
			SingeltonBase<GameManager>.Instance.ChangeState(GameManager.GameState.MAINMENU);
        }
		
    }
			
	private void setMissionType()
	{
	}
	
	public void TiltSensitivityChanged()
	{
		// Writes the slider value straight into turnSpeed. This needs refObj from Start and a
		// player to be present.
		refObj.Player.GetComponent<PlayerController>().turnSpeed = TiltSensitivityBar.value;
	}
	public void CrossFadeAlpha(){
	}

}
