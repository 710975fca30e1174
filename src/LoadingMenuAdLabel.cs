/*
 * Shows a notice that any purchase removes ads, or hides it and its background when ads are
 * already ignored.
 */
using UnityEngine;
using UnityEngine.UI;

public class LoadingMenuAdLabel : MonoBehaviour {

	public UnityEngine.UI.Text AdText;
	public GameObject labelBG;

	void Start () {
		
		if(UserPrefs.isIgnoreAds)
		{
			labelBG.SetActive(false);
			AdText.text = string.Empty;
		}else{
			labelBG.SetActive(true);
			AdText.text = "Any Purchase will remove ads";
		}
	}
}
