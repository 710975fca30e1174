using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The skill bars of the horse choice screen, each out of 10.
/// </summary>
public class PlayerSkills : MonoBehaviour
{
	public Image speedBar;
	public Image jumpBar;
	public Image staminaBar;

	public void Evolve()
	{
		speedBar.fillAmount = UserPrefs.Item1Speed / 10f;
		jumpBar.fillAmount = UserPrefs.Item1Jump / 10f;
		staminaBar.fillAmount = UserPrefs.Item1Stamina / 10f;
	}
}
