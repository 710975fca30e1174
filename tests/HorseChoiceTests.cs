/*
 * Tests horse selection and buying against saved prefs. BuyController wires a buy controller's
 * panels, buttons and texts under a tagged menu. Save sets and saves the horse id and coins before
 * any controller is built. BuyPopup creates the objects the popup needs and lets one frame pass.
 * The choice test waits out the camera tour, and the buy tests press the popup's buttons, then
 * read back saved ints, panel states and whether the popup was destroyed.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityStandIn;
using Xunit;

public class HorseChoiceTests : EngineTest
{
	static PlayerBuyController BuyController()
	{
		GameObject menu = Tagged("PlayerSelectionMenu", "PlayerSelectionMenu");
		var buy = menu.AddComponent<PlayerBuyController>();
		buy.buyPanel = Child(menu, "BuyPanel");
		buy.upgradePanel = Child(menu, "UpgradePanel");
		buy.playBtn = Child(menu, "btn_Play");
		buy.unlockAllBtn = Child(menu, "btn_UnlockAll");
		buy.totalCoins = Child(menu, "Coins", typeof(Text)).GetComponent<Text>();
		buy.playerUnlockText = Child(menu, "Price", typeof(Text)).GetComponent<Text>();
		buy.coinsSprite = Child(menu, "CoinIcon", typeof(Image)).GetComponent<Image>();
		return buy;
	}

	static void Save(int playerID, int coins)
	{
		UserPrefs.playerID = playerID;
		UserPrefs.totalCoins = coins;
		UserPrefs.Save();
	}

	[Fact]
	public void ChoosingAHorseShowsItsViewNameLockAndSkillsAndNeighs()
	{
		GameObject points = new GameObject("HorseViewPoints");
		// Five view points sit at x = 0, 10, 20, 30 and 40, all at height 2. The camera should end
		// on point 3, at (30, 2, 0).
		for (int i = 0; i < 5; i++) Child(points, "Point" + i).transform.position = new Vector3(10 * i, 2, 0);
		GameObject camera = Tagged("Camera", "MainCamera", typeof(Camera));
		UserPrefs.Item1Speed = 4;
		Save(1, 0);

		GameObject screen = new GameObject("PlayerChoice");
		var skills = screen.AddComponent<PlayerSkills>();
		skills.speedBar = Child(screen, "Speed", typeof(Image)).GetComponent<Image>();
		skills.jumpBar = Child(screen, "Jump", typeof(Image)).GetComponent<Image>();
		skills.staminaBar = Child(screen, "Stamina", typeof(Image)).GetComponent<Image>();
		var choice = screen.AddComponent<PlayerChoiceHandler>();
		choice.buyController = BuyController();
		choice.PlayerNameImage = Child(screen, "Name", typeof(Image)).GetComponent<Image>();
		choice.PlayerNamesTexture = Enumerable.Range(0, 5).Select(i => new Sprite { name = "Horse" + i }).ToArray();

		// After 10.1 s the index has reached 3. The name image shows Horse1, and the lock shows
		// price 1000. With Item1Speed 4 the speed bar reads 0.4, and two neigh sounds have been
		// logged.
		Host.RunFor(10.1f);
		Assert.Equal(3, Constants.HorseIndex);
		Assert.True(Vector3.Distance(new Vector3(30, 2, 0), camera.transform.position) < 0.01f);
		Assert.Equal("Horse1", choice.PlayerNameImage.sprite.name);
		Assert.True(choice.buyController.buyPanel.activeSelf);
		Assert.False(choice.buyController.upgradePanel.activeSelf);
		Assert.False(choice.buyController.playBtn.activeSelf);
		Assert.Equal("1000", choice.buyController.playerUnlockText.text);
		Assert.Equal(0.4f, skills.speedBar.fillAmount);
		Assert.Equal(2, Host.Log.Count(l => l.Contains("NEIGHSOUND")));
	}

	static GameObject BuyPopup()
	{
		// The particle camera, particle position and Referrer are made before the popup, so they
		// already exist during the popup's first frame.
		new GameObject("ParticleCamera", typeof(Camera));
		new GameObject("ParticlesPosition");
		Tagged("Referrer", "Referrer", typeof(ReferenceScript));
		GameObject popup = Tagged("BuyPopup", "BuyPopup", typeof(Canvas), typeof(BuyPopUpController));
		Host.RunFrames(1);
		return popup;
	}

	[Fact]
	public void BuyingWithEnoughCoinsUnlocksTakesThePriceSavesAndRefreshes()
	{
		// Horse 2 with 2500 coins: after the yes button the balance is 500, so the price taken is
		// 2000.
		Save(2, 2500);
		PlayerBuyController buy = BuyController();
		GameObject popup = BuyPopup();
		Assert.True(buy.buyPanel.activeSelf);

		popup.GetComponent<BuyPopUpController>().onBtnClick(new GameObject("btn_Yes"));
		Host.RunFrames(1);
		Assert.Equal(500, PlayerPrefs.GetInt("totalCoins"));
		Assert.Equal(1, PlayerPrefs.GetInt("playerUnlockArray2"));
		Assert.False(buy.buyPanel.activeSelf);
		Assert.True(buy.playBtn.activeSelf && buy.upgradePanel.activeSelf);
		Assert.Equal("500", buy.totalCoins.text);
		Assert.Equal("FireExplosion(Clone)", GameObject.Find("ParticlesPosition").transform.GetChild(0).name);
		// The popup is compared with == rather than Assert.Null. A destroyed object is not a null
		// reference, and only the engine's overloaded == reports it as null.
		Assert.True(popup == null);
	}

	[Fact]
	public void BuyingWithTooFewCoinsOpensOutOfCoinsAndOtherButtonsClose()
	{
		Host.Prefab("uGUIMenus/LevelOutOfCoins").tag = "LevelOutOfCoins";
		// 1999 coins is one short of the 2000 price, so yes opens the out-of-coins prefab and
		// leaves the coins and the unlock untouched. The popup stays until no is pressed.
		Save(2, 1999);
		BuyController();
		GameObject popup = BuyPopup();
		var controller = popup.GetComponent<BuyPopUpController>();

		controller.onBtnClick(new GameObject("btn_Yes"));
		Host.RunFrames(1);
		Assert.NotNull(GameObject.FindWithTag("LevelOutOfCoins"));
		Assert.Equal(1999, UserPrefs.totalCoins);
		Assert.False(UserPrefs.playerUnlockArray[2]);
		Assert.True(popup != null);

		controller.onBtnClick(new GameObject("btn_No"));
		Host.RunFrames(1);
		Assert.True(popup == null);
	}
}
