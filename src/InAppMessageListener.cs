/*
 * Hides one restore message depending on the store's restorable purchase and whether the restore
 * button opened the dialog; other combinations leave both shown, and OK destroys it.
 */
using UnityEngine;
using UnityEngine.UI;

public class InAppMessageListener : MonoBehaviour 
{
	public Text nothingToRestoreText, somethingToRestoreText;
	void Awake()
	{

		if(SingeltonBase<StoreManager>.Instance.hasPurchaseToRestore && !Variables.isBtnRestoreSource)
		{
			nothingToRestoreText.enabled = false;

		}
		if(!SingeltonBase<StoreManager>.Instance.hasPurchaseToRestore && Variables.isBtnRestoreSource)
		{
			somethingToRestoreText.enabled = false;
		}


	}
	public void onOkBtnClick()
	{
		Destroy(gameObject);
	}
}
