using UnityEngine;
using SIS;

/// <summary>
/// Buys and restores the store's packages through the billing plug-in. A package unlocks every
/// horse and removes the ads.
/// </summary>
public class StoreManager : SingeltonBase<StoreManager>
{
	[HideInInspector]
	public bool hasPurchaseToRestore;

	public void PurchaseProduct(string productId)
	{
		if (BillingService.Purchase(productId))
			UnlockPackage();
	}

	/// <summary>
	/// Asks the billing plug-in for earlier purchases, applies them and opens the message that
	/// says whether there was anything to restore.
	/// </summary>
	public void RestoreCompletedTransactions()
	{
		hasPurchaseToRestore = BillingService.RestoreTransactions().Length > 0;
		if (hasPurchaseToRestore)
			UnlockPackage();
		Instantiate(Resources.Load("uGUIMenus/InAppMessage"));
	}

	private void UnlockPackage()
	{
		for (int i = 0; i < UserPrefs.playerUnlockArray.Length; i++)
		{
			UserPrefs.playerUnlockArray[i] = true;
		}
		UserPrefs.isIgnoreAds = true;
		UserPrefs.Save();
	}
}
