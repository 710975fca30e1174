/*
 * Runs the popup that buys the currently selected player with coins. The yes button checks the
 * coin balance against that player's price. On success it deducts the coins, unlocks and saves the
 * player, logs an analytics event, refreshes the player-selection panels and closes the popup. If
 * the player cannot afford it, an out-of-coins popup opens instead. Other handlers start an in-app
 * package purchase or switch to the store.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class BuyPopUpController : MonoBehaviour {
	/// <summary>
	/// Set by whoever opens the popup; when true, a successful purchase also advances to the next
	/// menu.
	/// </summary>
	private bool isSourcePlayBtn;
	public bool IsSourcePlayBtn {
		set { isSourcePlayBtn = value;}
		get { return isSourcePlayBtn;}
	}
	
	//UI references
	public UnityEngine.UI.Text buyText;
	string coinsUnlockText = string.Empty;
	string inAppUnlockText = "0.99$";
	
	public UnityEngine.UI.Image coinsSprite;
	
	private Camera ParticlesCamera;
	/// <summary>
	/// Renders this canvas through the scene object named ParticleCamera, so that object must exist
	/// before Start runs.
	/// </summary>
	void Start () {
		ParticlesCamera = GameObject.Find("ParticleCamera").GetComponent<Camera>();
		GetComponent<Canvas>().worldCamera = ParticlesCamera;
	}
	
	public void onBtnClick(GameObject sender){
	
		// Any sender other than btn_Yes is treated as "no" and just closes the popup.
		if(sender.name.Equals("btn_Yes")){
		
			// Example: with 500 coins and a price of 300, the balance drops to 200 and the player
			// is unlocked; with 200 coins the out-of-coins popup appears and the buy popup stays
			// open.
			if(UserPrefs.totalCoins >= Constants.PLAYER_PRICES[UserPrefs.playerID]){
			
				GameObject.FindWithTag("Referrer").GetComponent<ReferenceScript>().InstantiateEffect();
				UserPrefs.totalCoins -= Constants.PLAYER_PRICES[UserPrefs.playerID];
				UserPrefs.playerUnlockArray[UserPrefs.playerID] = true;
				UserPrefs.Save();
			   
				//Game Analytics Event
				SingeltonBase<GAManager>.Instance.LogDesignEvent("PlayerSelection:Unlock"+(UserPrefs.playerID+1));
			
				// The selection menu's panels are refreshed before the popup is destroyed so they
				// show the new balance and the unlock.
				PlayerBuyController pbc = GameObject.FindGameObjectWithTag("PlayerSelectionMenu").GetComponent<PlayerBuyController>();
				pbc.setBuyPanel();
				pbc.setTotalCoins();
				pbc.setUpgradePanel();
				
				destroyBuyMenu();
				
				if(isSourcePlayBtn)
					SingeltonBase<MenuManager>.Instance.SwitchNextMenu();
				
			}else{
				Instantiate(Resources.Load("uGUIMenus/LevelOutOfCoins"));
			}
		}
		else{
			destroyBuyMenu();
		}
	}
	
	
	/// <summary>
	/// Destroys the object tagged BuyPopup rather than this component's own object.
	/// </summary>
	private void destroyBuyMenu() {
		Destroy(GameObject.FindWithTag("BuyPopup"));
	}
	
	/// <summary>
	/// Counts unlocked players; if more than one is already unlocked, the second package ID is
	/// requested, otherwise the first.
	/// </summary>
	public void purchasePackage(){
	
		int boughtPlayerCount=0;
		for(int i=0;i<UserPrefs.playerUnlockArray.Length;i++)
		{
		  if(UserPrefs.playerUnlockArray[i])
			boughtPlayerCount++;
		}
		if(boughtPlayerCount>1)
		SingeltonBase<GameManager>.Instance.PurchasePackage("com.brilaro.horse.racing.derby2016.package2");
		else
		SingeltonBase<GameManager>.Instance.PurchasePackage("com.brilaro.horse.racing.derby2016.package1");
		
	}
	
		public void onStoreBtnClick(){
	
		
		//Game Analytics Event
		SingeltonBase<GAManager>.Instance.LogDesignEvent("MainMenu:Store");
		
		// Frees unused assets, then switches to the store state with a click sound and removes
		// this popup.
		Resources.UnloadUnusedAssets();
		SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND,GameManager.GameState.STORE);
		Destroy(gameObject);
	}
}
