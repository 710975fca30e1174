/*
 * Handles three Twitter buttons with one component, choosing behaviour by the name of the
 * GameObject it sits on. The Twitter button plays a click sound. If already logged in, it opens
 * the tweet popup and restores sound when enabled; otherwise it starts login. Posting or
 * cancelling a tweet acts on the object tagged TweetField, restores sound when enabled and plays a
 * click. A name matching none of the three does nothing.
 */
using System;
using UnityEngine;

namespace Prime31
{
	public class SocialManagerListener : MonoBehaviour
	{
		#region MonoBehaviour
	
		public void BtnOnClick()
		{
			if(this.name.Equals("btn_Twitter"))
			{
				//SoundManager click
		    	SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND);
				
				SocialManager soc = GameObject.FindWithTag("SocialManager").GetComponent<SocialManager>();
				if(soc.TwitterIsLogedIn()){
					//Popup
					if(GameObject.FindWithTag("TweetPopup") == null)
						Instantiate(Resources.Load("uGUIMenus/TweetPopup"));
					
					//SoundManager unmute
					if (UserPrefs.isSound)
		        		SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.UNMUTESOUND);
					
				}else
				{
					soc.TwitterLogin();
				}
			}else
			if(this.name.Equals("btnPostTweet"))
			{
				SocialManagerLocalize soc = GameObject.FindWithTag("TweetField").GetComponent<SocialManagerLocalize>();
				soc.postTweet();
				
				//SoundManager unmute
				if (UserPrefs.isSound)
	        		SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.UNMUTESOUND);
				
				//SoundManager click
		    	SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND);
				
				//Save GEM AwardBool
				if(!UserPrefs.gemAwardedOnTwitterShare){
					UserPrefs.gemAwardedOnTwitterShare = true;
					UserPrefs.Save();
				}
			}else
			if(this.name.Equals("btnCancelTweet"))
			{
				SocialManagerLocalize soc = GameObject.FindWithTag("TweetField").GetComponent<SocialManagerLocalize>();
				soc.hideTwitterDialogue();
			
				//SoundManager unmute
				if (UserPrefs.isSound)
	        		SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.UNMUTESOUND);
				
				//SoundManager click
		    	SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND);
			}
		}
		#endregion
	}
}
