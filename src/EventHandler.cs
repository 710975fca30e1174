using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The riding HUD (tag "Hud"): the horse's speeds, the speed bar, and the HUD's texts and images
/// that the menus fade.
/// </summary>
public class EventHandler : MonoBehaviour
{
	public float originalSpeed;
	public float slowBtnSpeed;
	public float fastBtnSpeed;
	public Image speedBar;

	[HideInInspector]
	public Text[] Text;
	[HideInInspector]
	public Image[] Images;

	// Each stop ends the running SpeedBarFactorController, wherever it was started.
	int speedBarRun;

	void Awake()
	{
		Images = GetComponentsInChildren<Image>();
		Text = GetComponentsInChildren<Text>();
	}

	public void stopCoroutine()
	{
		speedBarRun++;
	}

	/// <summary>
	/// Brings the horse back to originalSpeed over the given seconds, the speed bar in step.
	/// </summary>
	public IEnumerator SpeedBarFactorController(float seconds)
	{
		int run = speedBarRun;
		PlayerController player = GameObject.FindWithTag("Player").GetComponent<PlayerController>();
		float startSpeed = player.translateSpeed;
		float elapsed = 0f;
		while (elapsed < seconds)
		{
			yield return null;
			if (run != speedBarRun)
				yield break;
			elapsed += Time.deltaTime;
			player.translateSpeed = Mathf.Lerp(startSpeed, originalSpeed, elapsed / seconds);
			speedBar.fillAmount = Mathf.Clamp(player.translateSpeed / fastBtnSpeed, 0f, 1f);
		}
	}
}
