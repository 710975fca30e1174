/*
 * Checks the selection-menu buttons, the buy popup, in-app purchase results, the accessory tabs
 * and the ad labels. Buttons builds the objects the handler works with — a tagged referrer with
 * FadeInOut, a particle camera, and a fader with its image — adds the handler and the popup
 * controller to one canvas, runs a frame, and returns the handler. Click passes a new object whose
 * name picks the button's action, then runs a frame so destroys and state changes land before the
 * asserts.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityStandIn;
using Xunit;

public class StoreTests : EngineTest
{
	static SelectionMenuButtonHandler Buttons()
	{
		Tagged("Referrer", "Referrer", typeof(FadeInOut));
		new GameObject("ParticleCamera", typeof(Camera));
		var fader = new GameObject("Fader").AddComponent<FaddingMenu>();
		fader.FadingImage = new GameObject("FadingImage", typeof(Image));
		GameObject menu = new GameObject("Buttons", typeof(Canvas), typeof(BuyPopUpController), typeof(SelectionMenuButtonHandler));
		Host.RunFrames(1);
		return menu.GetComponent<SelectionMenuButtonHandler>();
	}

	static void Click(SelectionMenuButtonHandler buttons, string name)
	{
		buttons.onBtnClick(new GameObject(name));
		Host.RunFrames(1);
	}

	[Fact]
	public void PlayWithALockedHorseFallsBackToTheFirstAndGoesOn()
	{
		// Horse 2 is locked, so Play saves playerID 0 and still goes on to gameplay.
		UserPrefs.playerID = 2;
		SelectionMenuButtonHandler buttons = Buttons();
		GameManager.Instance.ChangeState(GameManager.GameState.PLAYERSELECTIONMENU);

		Click(buttons, "btn_Play");
		Assert.Equal(0, PlayerPrefs.GetInt("playerID", -1));
		Assert.Equal(GameManager.GameState.GAMEPLAY, GameManager.Instance.GetCurrentGameState());
	}

	[Theory]
	[InlineData(Variables.ModeType.FreeRideMode, GameManager.GameState.LEVELSELECTIONMENU)]
	[InlineData(Variables.ModeType.SurvivalMode, GameManager.GameState.MODESELECTION)]
	public void BackGoesOneScreenBackOrTwoInSurvival(Variables.ModeType mode, GameManager.GameState screen)
	{
		Variables.currentModeType = mode;
		SelectionMenuButtonHandler buttons = Buttons();
		GameObject popup = Tagged("BuyPopup", "BuyPopup");
		GameManager.Instance.ChangeState(GameManager.GameState.PLAYERSELECTIONMENU);

		// Back destroys the buy popup and starts a fade; after the fade's second, free ride
		// returns to level selection and survival goes two screens back to mode selection.
		Click(buttons, "btn_Back");
		Assert.True(popup == null);
		Assert.True(GameObject.Find("FadingImage").activeSelf);
		Host.RunFor(1f);
		Assert.Equal(screen, GameManager.Instance.GetCurrentGameState());
	}

	[Fact]
	public void UnlockAllIsUnpaidHereAndRestoreFindsNothing()
	{
		GameObject message = Host.Prefab("uGUIMenus/InAppMessage");
		var listener = message.AddComponent<InAppMessageListener>();
		listener.nothingToRestoreText = Child(message, "Nothing", typeof(Text)).GetComponent<Text>();
		listener.somethingToRestoreText = Child(message, "Something", typeof(Text)).GetComponent<Text>();
		SelectionMenuButtonHandler buttons = Buttons();

		// Each unpaid click logs a not-paid line, the two clicks naming different packages; the
		// unlock array keeps its starting state plus horse 3, which is set directly here.
		Click(buttons, "btn_UnlockAll");
		UserPrefs.playerUnlockArray[3] = true;
		Click(buttons, "btn_UnlockAll");
		Assert.Equal(new[] { "Billing: com.brilaro.horse.racing.derby2016.package1 not paid", "Billing: com.brilaro.horse.racing.derby2016.package2 not paid" },
			Host.Log.Where(l => l.StartsWith("Billing")));
		Assert.Equal(new[] { true, false, false, true, false }, UserPrefs.playerUnlockArray);
		Assert.False(UserPrefs.isIgnoreAds);

		// With nothing bought, restore shows only the nothing-to-restore text, and OK destroys the
		// message.
		Click(buttons, "btn_Restore");
		InAppMessageListener shown = Object.FindObjectOfType<InAppMessageListener>();
		Assert.True(shown.nothingToRestoreText.enabled);
		Assert.False(shown.somethingToRestoreText.enabled);
		shown.onOkBtnClick();
		Host.RunFrames(1);
		Assert.Null(Object.FindObjectOfType<InAppMessageListener>());
	}

	[Fact]
	public void PaidPackageUnlocksEveryHorseAndRemovesAds()
	{
		// Marks the package as paid, so unlock all unlocks all five horses and saves isIgnoreAds
		// and each unlock flag to prefs.
		SIS.BillingService.PayForTest();
		Click(Buttons(), "btn_UnlockAll");
		Assert.All(UserPrefs.playerUnlockArray, Assert.True);
		Assert.Equal(1, PlayerPrefs.GetInt("isIgnoreAds"));
		Assert.Equal(1, PlayerPrefs.GetInt("playerUnlockArray4"));
	}

	[Fact]
	public void StoreButtonOpensTheStoreAndClosesThePopup()
	{
		Host.Prefab("uGUIMenus/StoreMenu").tag = "StoreMenu";
		SelectionMenuButtonHandler buttons = Buttons();
		// The store button opens the store and destroys the popup's object, which also holds the
		// handler.
		buttons.GetComponent<BuyPopUpController>().onStoreBtnClick();
		Host.RunFrames(1);
		Assert.NotNull(GameObject.FindWithTag("StoreMenu"));
		Assert.True(buttons == null);
	}

	[Fact]
	public void FreeCoinsWithNoVideoOpensAndClosesTheAdNotAvailablePopup()
	{
		Host.Prefab("uGUIMenus/AdNotAvailable").AddComponent<AdNotAvailableListener>();
		// With no video available, free coins shows the not-available popup, and its close button
		// destroys it.
		Click(Buttons(), "btn_FreeCoins");
		AdNotAvailableListener popup = Object.FindObjectOfType<AdNotAvailableListener>();
		Assert.NotNull(popup);
		popup.onCloseBtnClick();
		Host.RunFrames(1);
		Assert.True(popup == null);
	}

	[Fact]
	public void AccessoryTabsShowOnePanelEachAndTheSkinFollowsTheHorse()
	{
		GameObject props = new GameObject("Props");
		var selection = props.AddComponent<PropsSelectionController>();
		selection.hatsOptionsBG = Child(props, "Hats");
		selection.glassesOptionsBG = Child(props, "Glasses");
		selection.hairOptionsBG = Child(props, "Hair");
		// Three toggles, one for each accessory panel, all share one selection controller; no
		// panel is shown after start.
		var toggles = new[] { "btn_Hat", "btn_Glasses", "btn_Hair" }.Select(n => new GameObject(n, typeof(Toggle), typeof(PropsToggleController)).GetComponent<PropsToggleController>()).ToArray();
		foreach (PropsToggleController t in toggles) t.propsSelectionController = selection;
		Host.RunFrames(1);
		GameObject[] panels = { selection.hatsOptionsBG, selection.glassesOptionsBG, selection.hairOptionsBG };
		Assert.DoesNotContain(panels, p => p.activeSelf);

		for (int i = 0; i < 3; i++)
		{
			// Turning toggle i on sets the selection index to i and shows only panel i.
			toggles[i].GetComponent<Toggle>().isOn = true;
			toggles[i].onToggleClicked();
			Assert.Equal(i, Variables.currSelectionIndex);
			Assert.Equal(new[] { i }, Enumerable.Range(0, 3).Where(p => panels[p].activeSelf));
		}
		// Turning a toggle off leaves the last shown panel, hair, showing.
		toggles[0].GetComponent<Toggle>().isOn = false;
		toggles[0].onToggleClicked();
		Assert.True(panels[2].activeSelf);

		// The instantiated horse takes the material at index playerID, so 3 gives Skin3.
		UserPrefs.playerID = 3;
		var materials = Enumerable.Range(0, 5).Select(i => new Material { name = "Skin" + i }).ToArray();
		GameObject horse = Host.Prefab("Horse");
		horse.AddComponent<SkinnedMeshRenderer>();
		horse.AddComponent<PlayerTextureHandler>().material = materials;
		var skin = ((GameObject)Object.Instantiate(horse)).GetComponent<SkinnedMeshRenderer>();
		Assert.Same(materials[3], skin.material);
	}

	[Fact]
	public void AdsLabelAndImageShowUntilAdsAreRemoved()
	{
		// One pass with ads and one with ads removed; each pass uses its own prefab name.
		foreach (bool removed in new[] { false, true })
		{
			UserPrefs.isIgnoreAds = removed;
			GameObject menu = Host.Prefab("Loading" + removed);
			var label = menu.AddComponent<LoadingMenuAdLabel>();
			label.AdText = Child(menu, "AdText", typeof(Text)).GetComponent<Text>();
			label.labelBG = Child(menu, "LabelBG");
			menu.AddComponent<RemoveAdsController>().AdsImage = Child(menu, "AdsImage", typeof(Image)).GetComponent<Image>();
			var shown = (GameObject)Object.Instantiate(menu);
			Host.RunFrames(1);
			// With ads the label has its text and both the background and the ads image show; once
			// removed the text is empty and both are hidden.
			Assert.Equal(removed ? "" : "Any Purchase will remove ads", shown.GetComponent<LoadingMenuAdLabel>().AdText.text);
			Assert.Equal(!removed, shown.transform.Find("LabelBG").gameObject.activeSelf);
			Assert.Equal(!removed, shown.GetComponent<RemoveAdsController>().AdsImage.enabled);
		}
	}
}
