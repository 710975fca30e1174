/*
 * Routes clicks from this menu's buttons by the sender object's name: back, play, restore
 * purchases, free-coins video and unlock-all. Start must run before a play click, because it
 * caches the child images and texts and the FadeInOut component on the object tagged "Referrer".
 * The back button saves preferences and switches menus one second later through Invoke, which
 * finds SwitchPreviousMenu by its string name, so renaming that method breaks the back button.
 */
using UnityEngine;
using UnityEngine.UI;

public class SelectionMenuButtonHandler : MonoBehaviour {

	private Image[] Images;
	private Text[] Text;
	private FadeInOut fadeInOut;

	void Start () {
		Images = GetComponentsInChildren<Image>();
		Text = GetComponentsInChildren<Text>();
		fadeInOut = GameObject.FindWithTag("Referrer").GetComponent<FadeInOut>();
	}

	/// <summary>
	/// A sender whose name matches none of the branches does nothing.
	/// </summary>
	public void onBtnClick (GameObject sender) {

		if (sender.name.Equals("btn_Back")) { 
			
			GameObject obj = GameObject.FindWithTag ("BuyPopup");
			if (obj != null)
				Destroy (obj);
            
			UserPrefs.Save();
			SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.BUTTONCLICKSOUND);
			Invoke ("SwitchPreviousMenu", 1);
			FindObjectOfType<FaddingMenu> ().FadeIn ();

		} else if (sender.name.Equals("btn_Play")) {
			
			fadeInOut.CrossFade (Text, Images, 0, .5f);
            // If the selected player is locked, the selection falls back to ID 0 before the next
            // menu opens.
            if(!UserPrefs.playerUnlockArray[UserPrefs.playerID])
            {
                UserPrefs.playerID = 0;
            }
            if (GameObject.FindGameObjectWithTag("LevelThankyou"))
            {
               Destroy(GameObject.FindGameObjectWithTag("LevelThankyou"));
            }
            SingeltonBase<GAManager>.Instance.LogDesignEvent("PlayerSelectionMenu:Play");
			SingeltonBase<MenuManager>.Instance.SwitchNextMenu();
            UserPrefs.Save();
		}
		else if (sender.name.Equals("btn_Restore")) {
            
			// Restore runs only while isIgnoreAds is false, and the source flag is set before the
			// store call starts.
			if (!UserPrefs.isIgnoreAds) {
				Variables.isBtnRestoreSource = true;
				SingeltonBase<StoreManager>.Instance.RestoreCompletedTransactions ();
                SingeltonBase<GAManager>.Instance.LogDesignEvent("PlayerSelectionMenu:Restore");
			}

		}

		else if (sender.name.Equals("btn_FreeCoins")) {

			setVideoVariables ();
			UnityAdsHelper.ShowAd ("rewardedVideoZone");

		}

		else if (sender.name.Equals("btn_UnlockAll")) {

			Variables.isBtnRestoreSource = false;
			GetComponent<BuyPopUpController> ().purchasePackage ();

		}

	}
		

	private void SwitchMenu(){
		SingeltonBase<MenuManager>.Instance.SwitchNextMenu ();
	}


	private void SwitchPreviousMenu(){
		// Survival and double-bet modes call SkipPreviousMenu on the way back, and every other
		// mode returns one step.
		if(Variables.currentModeType.Equals(Variables.ModeType.SurvivalMode) || Variables.currentModeType.Equals(Variables.ModeType.DoubleBetMode))
		{
			SingeltonBase<MenuManager>.Instance.SkipPreviousMenu ();
		}
		else
		{
			SingeltonBase<MenuManager>.Instance.SwitchPreviousMenu();	
		}
	}


	/// <summary>
	/// Sets the free-coins flag and clears the other two source flags, so only that one is set when
	/// the rewarded video is requested.
	/// </summary>
	private void setVideoVariables(){
		Variables.isLevelUnlockBtnSource = false;
		Variables.isFreeCoinsBtnSource = true;
		Variables.isSurvivalModeBtnSource = false;
	}
}
