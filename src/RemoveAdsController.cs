using UnityEngine;
using UnityEngine.UI;

public class RemoveAdsController : MonoBehaviour 
{
	public Image AdsImage;
	/// <summary>
	/// Image state is set once on wake, so buying ad removal while this menu is open leaves the
	/// image showing.
	/// </summary>
	void Awake () 
	{
		if(UserPrefs.isIgnoreAds)
		{
			AdsImage.enabled = false;
		}
		else
		{
			AdsImage.enabled = true;
		}




	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
}
