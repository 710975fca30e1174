/*
 * Drives the locked-level dialog. It can be cancelled, unlocked with a rewarded video, or unlocked
 * with currency through the reward manager. It can also swap to an ad-failure panel and back.
 */
using UnityEngine;


public class LockedLevelSkip : MonoBehaviour {
	
	[SerializeField]
	private GameObject unlockPanel;
	[SerializeField]
	private GameObject adFailPanel;
	private CanvasGroup cg;
		
	void Awake () {
		
		cg = GetComponent<CanvasGroup>();
		// The failure panel starts hidden, and DisplayAdFailPanel and OnAdFailBtnOk keep exactly
		// one of the two panels visible.
		adFailPanel.SetActive(false);
	}
	
	void Update () {
		
		// The alpha closes a fraction (deltaTime × 4) of the remaining gap each frame, so it
		// approaches 1 without a fixed end.
		cg.alpha = Mathf.Lerp(cg.alpha, 1, Time.deltaTime * 4);
	}
	
	public void OnBtnCancel(){
		
		SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND);
		Destroy(gameObject);
	}
	
	public void OnBtnWatchVideo(){
		
		SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND);
		// Source flags are set before the ad is shown so the reward path can tell this was the
		// level-unlock button.
		setVideoVariables();
		UnityAdsHelper.ShowAd("rewardedVideoZone");
	}
	
	public void OnBtnUnlockLevel(){
		
		SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND);
		SingletonForScripts<RewardManager>.Instance.CurrencyBasedUnlockLevel();
	}
	
	public void DisplayAdFailPanel(){
		
		unlockPanel.SetActive(false);
		adFailPanel.SetActive(true);
	}
	
	public void OnAdFailBtnOk(){
		
		unlockPanel.SetActive(true);
		adFailPanel.SetActive(false);
	}
	
	
	private void setVideoVariables(){
		// Exactly one source flag is true, which keeps the free-coins and survival-mode flows from
		// also claiming the reward.
		Variables.isLevelUnlockBtnSource = true;
		Variables.isFreeCoinsBtnSource = false;
		Variables.isSurvivalModeBtnSource = false;
	}
}
