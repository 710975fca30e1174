using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The tweet field of the tweet popup (tag "TweetField").
/// </summary>
public class SocialManagerLocalize : MonoBehaviour
{
	public void postTweet()
	{
		SocialManager soc = GameObject.FindWithTag("SocialManager").GetComponent<SocialManager>();
		soc.PostTweet(GetComponent<Text>().text);
		hideTwitterDialogue();
	}

	public void hideTwitterDialogue()
	{
		Destroy(GameObject.FindWithTag("TweetPopup"));
	}
}
