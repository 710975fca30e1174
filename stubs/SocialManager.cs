// Stand-in for the Twitter plug-in's SocialManager, a scene object tagged "SocialManager". No
// Twitter can be reached here: sign-in succeeds at once, and a posted tweet is kept and printed.
using System.Collections.Generic;
using UnityEngine;

public class SocialManager : MonoBehaviour
{
	bool signedIn;
	public readonly List<string> postedTweets = new List<string>();

	public bool TwitterIsLogedIn() { return signedIn; }

	public void TwitterLogin()
	{
		signedIn = true;
		Debug.Log("Twitter: signed in");
	}

	public void PostTweet(string text)
	{
		postedTweets.Add(text);
		Debug.Log("Twitter: posted " + text);
	}
}
