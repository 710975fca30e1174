using UnityEngine;
using UnityEngine.UI;

public class FadeInOut : MonoBehaviour
{
	/// <summary>
	/// Fades every text and image to alpha over the given seconds, ignoring the time scale, so
	/// fades run while the game is frozen.
	/// </summary>
	public void CrossFade(Text[] texts, Image[] images, float alpha, float seconds)
	{
		foreach (Text text in texts)
		{
			text.CrossFadeAlpha(alpha, seconds, true);
		}
		foreach (Image image in images)
		{
			image.CrossFadeAlpha(alpha, seconds, true);
		}
	}
}
