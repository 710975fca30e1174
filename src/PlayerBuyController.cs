/*
 * Drives the character shop panel from saved unlock state. Each player button shows its first
 * child while that player is locked. The selected player shows either a play button or a buy panel
 * with its coin price from Constants.PLAYER_PRICES.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerBuyController : MonoBehaviour
{
	public GameObject[] playerButtons;
	public GameObject buyPanel;
	public GameObject upgradePanel;

	public Text playerPrice;
	public Text totalCoins;
    public Text playerUnlockText;
    public Image coinsSprite;
    public Image Coin;

	public GameObject playBtn;
	public GameObject unlockAllBtn;

	[HideInInspector]
	string coinsUnlockText;
    private string inAppUnlockText = "$0.99";

    void Start ()
	{		
		coinsUnlockText = Constants.PLAYER_PRICES [UserPrefs.playerID].ToString ();
		setBuyPanel ();
		setTotalCoins ();
	}

	public void setButtonsStatus ()
	{
		// Loops over the unlock array, so playerButtons needs at least that many entries in the
		// same order.
		for (int i=0; i<UserPrefs.playerUnlockArray.Length; i++) {
			if (UserPrefs.playerUnlockArray [i]) {
				playerButtons [i].transform.GetChild (0).gameObject.SetActive (false);
			} else {
				playerButtons [i].transform.GetChild (0).gameObject.SetActive (true);
			}
		}
	}

	public void setBuyPanel ()
	{
		// Unlocked: hide the buy panel and the unlock-all button, and show play. Locked: refresh
		// the price text for this player ID and show the coin icon.
		if (UserPrefs.playerUnlockArray [UserPrefs.playerID]) {
			buyPanel.SetActive (false);
			playBtn.SetActive (true);
            unlockAllBtn.SetActive (false);
		} else {
			coinsUnlockText = Constants.PLAYER_PRICES [UserPrefs.playerID].ToString ();
			buyPanel.SetActive (true);
            playerUnlockText.text = coinsUnlockText;
            coinsSprite.enabled = true;
            playBtn.SetActive (false);
			unlockAllBtn.SetActive (true);
		}
	}

	public void setUpgradePanel ()
	{
		if (UserPrefs.playerUnlockArray [UserPrefs.playerID]) {
			upgradePanel.SetActive (true);
		} else {
			upgradePanel.SetActive (false);
		}
	}

	public void setTotalCoins ()
	{
		totalCoins.text = UserPrefs.totalCoins.ToString ();
	}
}
