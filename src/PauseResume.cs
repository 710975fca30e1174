/*
 * Hides or fades the in-game HUD when the game pauses, restores it on resume, and keeps
 * Variables.isPaused in step. Labels and the joystick are switched with SetActive. Buttons and
 * sniff images fade their Image alpha and lose or regain interactivity. Freeze and UnFreeze set
 * Time.timeScale on their own, so callers decide whether the world stops as well.
 */
using UnityEngine;
using UnityEngine.UI;

public class PauseResume : MonoBehaviour
{
	//Reference GameObjects
	public Button btn_Pause;
	public Button btn_Camera;
	public Button btn_Attack;

	[SerializeField]GameObject img_SniffBG;
	[SerializeField]GameObject img_SniffFill;	

	[SerializeField]Button btn_Joystick_Transparent;
	public GameObject lbl_TimerSystem;
	public GameObject lbl_DistanceSystem;	
	public EasyMobileJoystick joyStick;

	public void Freeze () {
		Time.timeScale = 0; //Pauses the Scene
	}

	public void UnFreeze () {
		Time.timeScale = 1; //Unpause
	}

	/// <summary>
	/// time is the fade length in seconds for the HUD images; resume always uses 0.5.
	/// </summary>
	public void pauseGame (float time = .45f)
	{
		if (lbl_DistanceSystem) {
			HideGameObject (lbl_DistanceSystem.gameObject);
		}

		if (lbl_TimerSystem) {
			HideGameObject (lbl_TimerSystem.gameObject);
		}

		if (btn_Joystick_Transparent) {
			HideHudOnPause (btn_Joystick_Transparent.gameObject, time);
		}

		if (btn_Pause) {
			HideHudOnPause (btn_Pause.gameObject, time);
		}

		if (btn_Camera) {
			HideHudOnPause (btn_Camera.gameObject, time);
		}

		if (btn_Attack) {
			HideHudOnPause (btn_Attack.gameObject, time);
		}

		// The sniff meter images are only touched in BombDiffuse levels, so on other level types
		// their state is left as it is.
		if (img_SniffBG && Variables.currentLevelType.Equals (Variables.LevelType.BombDiffuse)) {
			HideHudOnPause (img_SniffBG.gameObject, time);
		}

		if (img_SniffFill && Variables.currentLevelType.Equals (Variables.LevelType.BombDiffuse)) {
			HideHudOnPause (img_SniffFill.gameObject, time);
		}

		if (joyStick) {
			HideGameObject (joyStick.gameObject);
		}      

		Variables.isPaused = true;
	}

	public void resumeGame ()
	{
		if (lbl_DistanceSystem) {
			ShowGameObject (lbl_DistanceSystem.gameObject);
		}

		if (lbl_TimerSystem) {
			ShowGameObject (lbl_TimerSystem.gameObject);
		}

		if (btn_Joystick_Transparent) {
			ShowHudOnResume (btn_Joystick_Transparent.gameObject, 0.5f);
		}

		if (btn_Pause) {
			ShowHudOnResume (btn_Pause.gameObject, 0.5f);
		}

		if (btn_Camera) {
			ShowHudOnResume (btn_Camera.gameObject, 0.5f);
		}

		if (btn_Attack) {
			ShowHudOnResume (btn_Attack.gameObject, 0.5f);
		}

		if (img_SniffBG && Variables.currentLevelType.Equals (Variables.LevelType.BombDiffuse)) {
			ShowHudOnResume (img_SniffBG.gameObject, 0.5f);
		}

		if (img_SniffFill && Variables.currentLevelType.Equals (Variables.LevelType.BombDiffuse)) {
			ShowHudOnResume (img_SniffFill.gameObject, 0.5f);
		}

		if (joyStick) {
			ShowGameObject (joyStick.gameObject);
		}

		Variables.isPaused = false;
	}

	public void ShowGameObject (GameObject go)
	{
		go.SetActive (true);
	}

	public void HideGameObject (GameObject go)
	{
		go.SetActive (false);
	}
	                
	/// <summary>
	/// The last CrossFadeAlpha argument ignores time scale, so the fade still plays after Freeze
	/// sets timeScale to 0. The object must carry an Image; the Button is optional and only its
	/// interactable flag changes.
	/// </summary>
	void HideHudOnPause (GameObject hudButton, float time)
	{
		hudButton.GetComponent<Image> ().CrossFadeAlpha (0f, time, true);

		if (hudButton.GetComponent<Button> ()) {
			hudButton.GetComponent<Button> ().interactable = false;
		}
	}

	void ShowHudOnResume (GameObject hudButton, float time)
	{

		hudButton.GetComponent<Image> ().CrossFadeAlpha (1f, time, true);

		if (hudButton.GetComponent<Button> ())
			hudButton.GetComponent<Button> ().interactable = true;
	}
}
