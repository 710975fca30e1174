/*
 * Checks the follow camera, its presets and distance, and HUD pieces: speed text, AI bars, track
 * choice, radar, mission popup, calibration and the level scroller. Tests share static state such
 * as GameManager's state, Variables.cameraDistance and CameraRotation, and set what they need
 * before running frames. Hud builds the Manager inactive, wires its references, then activates it
 * so Refrences starts with every field set. ActiveTracks reads which of the 25 track children are
 * still active.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityStandIn;
using Xunit;

public class HudAndCameraTests : EngineTest
{
	[Fact]
	public void CameraFollowsEmptyBodyAtTheGameplayDistanceAndHoldsItWhenCrashed()
	{
		GameObject body = new GameObject("EmptyBody");
		body.transform.position = new Vector3(0, 0, 10);
		body.transform.rotation = Quaternion.Euler(0, 90, 0);
		SmoothFollow follow = new GameObject("Camera").AddComponent<SmoothFollow>();
		// The body faces +x. After 5 s of gameplay the camera is 5.1 behind it, at (-5.1, 0, 10),
		// looking along +x.
		GameManager.Instance.ChangeState(GameManager.GameState.GAMEPLAY);
		Host.RunFor(5f);
		Assert.True(Vector3.Distance(new Vector3(-5.1f, 0, 10), follow.transform.position) < 0.01f);
		Assert.True(Vector3.Distance(new Vector3(1, 0, 0), follow.transform.forward) < 0.01f);

		// A distance raised to 8 is followed within 0.1 s. Once the state is CRASHED, a change to
		// 3 is not followed, and the gap stays 8.
		Variables.cameraDistance = 8;
		Host.RunFor(0.1f);
		Assert.Equal(8f, Vector3.Distance(body.transform.position, follow.transform.position), 3);
		GameManager.Instance.ChangeState(GameManager.GameState.CRASHED);
		Variables.cameraDistance = 3;
		Host.RunFor(0.1f);
		Assert.Equal(8f, Vector3.Distance(body.transform.position, follow.transform.position), 3);
	}

	[Fact]
	public void EachCameraPresetTurnsEmptyBodyAndAnUnknownCodeResetsToTheMainView()
	{
		GameObject body = new GameObject("EmptyBody");
		SmoothFollow follow = new GameObject("Camera").AddComponent<SmoothFollow>();
		Host.RunFrames(1);
		CameraRotation.rotationFactor = 5;
		// Each pair holds the expected body yaw and the CameraRotation.x before the factor, for
		// codes 0 through 8. The factor 5 is added to the second value, and every preset pitches
		// the body to 14.587.
		float[][] presets = { new[] { 180f, 0 }, new[] { 0f, 0 }, new[] { 317f, 330 }, new[] { 270f, 270 }, new[] { 226f, 227 }, new[] { 180f, 180 }, new[] { 137f, 136 }, new[] { 90f, 90 }, new[] { 42f, 47 } };
		for (int code = 0; code < presets.Length; code++)
		{
			UserPrefs.currentCameraControl = code;
			follow.SetCameraAngle();
			Assert.Equal(presets[code][0], body.transform.eulerAngles.y, 2);
			Assert.Equal(14.587f, body.transform.eulerAngles.x, 2);
			Assert.Equal(presets[code][1] + 5, CameraRotation.x);
		}
		// Code 9 is past the table, so the setting returns to 1, while the body keeps the yaw 42
		// left by code 8.
		UserPrefs.currentCameraControl = 9;
		follow.SetCameraAngle();
		Assert.Equal(1, UserPrefs.currentCameraControl);
		Assert.Equal(42f, body.transform.eulerAngles.y, 2);
	}

	[Fact]
	public void CameraDistanceGrowsWhileTheHorseMovesAndShrinksWhileItStands()
	{
		// MovementFactor 1 grows the distance from 5 to the upper value 7 within 3 s. Then 0
		// shrinks it to the lower value 4 within the next 4 s, each inside a small band.
		Animator anim = StandingHorse().GetComponent<Animator>();
		var distance = new GameObject("Camera").AddComponent<CameraDistanceController>();
		distance.upperVal = 7;
		distance.lowerVal = 4;
		Variables.cameraDistance = 5;
		anim.SetFloat("MovementFactor", 1);
		Host.RunFor(3f);
		Assert.InRange(Variables.cameraDistance, 7f, 7.03f);
		anim.SetFloat("MovementFactor", 0);
		Host.RunFor(4f);
		Assert.InRange(Variables.cameraDistance, 3.97f, 4f);
	}

	static Refrences Hud(Variables.ModeType mode)
	{
		Variables.currentModeType = mode;
		GameObject manager = Inactive("Manager", "Manager");
		// Index 7 is the track that DoubleBetMode is expected to keep.
		manager.AddComponent<LevelsDevelopment>().doubleBetModeLevelIndex = 7;
		var refs = manager.AddComponent<Refrences>();
		refs.WrongWayImage = Child(manager, "WrongWay", typeof(Image)).GetComponent<Image>();
		refs.MapPointsMainParent = Child(manager, "Tracks").transform;
		for (int i = 0; i < 25; i++) Child(refs.MapPointsMainParent.gameObject, "Track" + i);
		refs.AIHorsesbar = new[] { Child(manager, "Bar0", typeof(Scrollbar)), Child(manager, "Bar1", typeof(Scrollbar)) }.Select(g => g.GetComponent<Scrollbar>()).ToArray();
		// Both bars start inactive. Each GetAIHorseScrollBar call hands out the next bar and
		// activates it.
		foreach (Scrollbar bar in refs.AIHorsesbar) bar.gameObject.SetActive(false);
		refs.CurrentSpeed = Child(manager, "Speed", typeof(Text)).GetComponent<Text>();
		manager.SetActive(true);
		return refs;
	}

	static int[] ActiveTracks(Refrences refs)
	{
		return Enumerable.Range(0, 25).Where(i => refs.MapPointsMainParent.GetChild(i).gameObject.activeSelf).ToArray();
	}

	[Fact]
	public void HudShowsTheSpeedInKmhAndHandsOutOneAIBarPerCall()
	{
		UserPrefs.Item1Speed = 3;
		UserPrefs.Item1Stamina = 2;
		UserPrefs.Save();
		// translateSpeed 10 is expected to read as 10 × 5 × 0.3 = 15, followed by " Km/h", with
		// the number formatted by float ToString.
		StandingHorse().translateSpeed = 10;
		Refrences refs = Hud(Variables.ModeType.FreeRideMode);
		Host.RunFrames(1);
		Assert.Equal(((10 * 5) * .3f).ToString() + " Km/h", refs.CurrentSpeed.text);

		Assert.Same(refs.AIHorsesbar[0], refs.GetAIHorseScrollBar());
		Assert.False(refs.AIHorsesbar[1].gameObject.activeSelf);
		Assert.Same(refs.AIHorsesbar[1], refs.GetAIHorseScrollBar());
		Assert.True(refs.AIHorsesbar[1].gameObject.activeSelf);
	}

	[Fact]
	public void OnlyTheCurrentModesTrackStaysActive()
	{
		// With currentLevel 2, free ride keeps track 2, survival keeps the last track 24, and
		// double bet keeps the index 7 set in Hud. All other tracks are off.
		UserPrefs.currentLevel = 2;
		Assert.Equal(new[] { 2 }, ActiveTracks(Hud(Variables.ModeType.FreeRideMode)));
		Assert.Equal(new[] { 24 }, ActiveTracks(Hud(Variables.ModeType.SurvivalMode)));
		Assert.Equal(new[] { 7 }, ActiveTracks(Hud(Variables.ModeType.DoubleBetMode)));
	}

	[Fact]
	public void RadarDrawsItsRingsAndTheBlipsInRange()
	{
		// The Player faces yaw 90. Near, at (10, 0, 20), is expected in range, and Far, at x =
		// 2000, is not.
		Tagged("Horse", "Player").transform.rotation = Quaternion.Euler(0, 90, 0);
		Tagged("Near", "AIHorses").transform.position = new Vector3(10, 0, 20);
		Tagged("Far", "AIHorses").transform.position = new Vector3(2000, 0, 0);
		var radar = new GameObject("Radar").AddComponent<Radar>();
		radar.radarCenterTag = "Player";
		radar.radarBlip1Active = true;
		radar.radarBlip1Tag = "AIHorses";
		radar.radarCenterActive = true;
		radar.PlayerCamera = new GameObject("Camera");
		Host.RunFrames(1);

		Texture2D rings = radar.radarTexture;
		// The texture is 384 wide with its centre at 192. Sampling outward along x gives colour B
		// at 0, A at 60, B at 120 and A at 170, and the corner stays black.
		Assert.Equal(384, rings.width);
		Assert.Equal(radar.radarBackgroundB, rings.GetPixel(192, 192));
		Assert.Equal(radar.radarBackgroundA, rings.GetPixel(192 + 60, 192));
		Assert.Equal(radar.radarBackgroundB, rings.GetPixel(192 + 120, 192));
		Assert.Equal(radar.radarBackgroundA, rings.GetPixel(192 + 170, 192));
		Assert.Equal(new Color(0, 0, 0), rings.GetPixel(0, 0));
		// Four GUI draws happen in the frame: the first uses the ring texture, and the last is
		// drawn at -270 degrees.
		Assert.Equal(4, Host.GuiDraws.Count);
		Assert.Same(rings, Host.GuiDraws[0].image);
		Assert.Equal(-270f, Host.GuiDraws[3].angle, 2);
	}

	[Fact]
	public void MissionObjectiveOpensAfterThreeSecondsCountsPreysAndFades()
	{
		GameObject popup = Host.Prefab("uGUIMenus/MissionObjectivePopUp");
		popup.AddComponent<CanvasGroup>();
		popup.AddComponent<MissionObjectiveController>().mission_objective_text = Child(popup, "Text", typeof(Text)).GetComponent<Text>();
		new GameObject("Mission").AddComponent<MissionObjective>();
		Variables.currentMissionCount = 1;
		// Nothing appears by 2.9 s, and the popup is there by 3.1 s with the singular text for one
		// prey.
		Host.RunFor(2.9f);
		Assert.Null(Object.FindObjectOfType<MissionObjectiveController>());
		Host.RunFor(0.2f);
		var shown = Object.FindObjectOfType<MissionObjectiveController>();
		Assert.Equal("1 prey", shown.mission_objective_text.text);

		// Alpha stays 1 until 8.0 s in total, is partway down at 8.5 s and is nearly 0 by 11 s.
		Host.RunFor(4.9f);
		Assert.Equal(1f, shown.GetComponent<CanvasGroup>().alpha);
		Host.RunFor(0.5f);
		Assert.True(shown.GetComponent<CanvasGroup>().alpha > 0.3f);
		Host.RunFor(2.5f);
		Assert.True(shown.GetComponent<CanvasGroup>().alpha < 0.01f);

		Variables.currentMissionCount = 3;
		// A second copy, made with a count of 3, should show the plural text. It is the second
		// controller found.
		Object.Instantiate(popup);
		Host.RunFrames(1);
		Assert.Equal("3 preys", Host.FindAll<MissionObjectiveController>()[1].mission_objective_text.text);
	}

	[Fact]
	public void CalibrationStoresTheFirstTiltThenCountsDownAndCloses()
	{
		PlayerController horse = StandingHorse();
		var calibration = new GameObject("Calibration").AddComponent<CalibrationMenuListener>();
		calibration.calibrationText = new GameObject("Text", typeof(Text)).GetComponent<Text>();
		// Only the first click's tilt, 0.3, is kept as the reference, and the second click at 0.7
		// does not replace it.
		Host.SetAcceleration(new Vector3(0.3f, 0, 0));
		calibration.onCalibrationBarClick();
		Host.SetAcceleration(new Vector3(0.7f, 0, 0));
		calibration.onCalibrationBarClick();
		Assert.Equal(0.3f, horse.accelerometerRefrenceVal);

		// The text should read 3, 2 and 1 a second apart, and the object should be destroyed just
		// after 3 s.
		var shown = new[] { calibration.calibrationText.text, null, null };
		Host.RunFor(1f);
		shown[1] = calibration.calibrationText.text;
		Host.RunFor(1f);
		shown[2] = calibration.calibrationText.text;
		Assert.Equal(new[] { "3", "2", "1" }, shown);
		Assert.True(calibration != null);
		Host.RunFor(1.05f);
		Assert.True(calibration == null);
	}

	[Fact]
	public void LevelScrollerStandsAtTheBlockOfTheLastUnlockedLevel()
	{
		// Each pair is an unlocked level count and its expected container x: 1 gives 1353, 6 gives
		// 326, 11 gives -726 and 16 gives -1353, always at y 97 and z 23.
		var blocks = new[] { (1, 1353f), (6, 326f), (11, -726f), (16, -1353f) };
		foreach (var (unlocked, x) in blocks)
		{
			UserPrefs.unlockLevelsArrays[0] = unlocked;
			UserPrefs.Save();
			GameObject scroller = Inactive("Scroller");
			var container = new GameObject("Container", typeof(RectTransform)).GetComponent<RectTransform>();
			// levelContainer is private, so it is set by reflection while the object is still
			// inactive, before the component's Awake can run.
			Assign(scroller.AddComponent<LevelScroller>(), "levelContainer", container);
			scroller.SetActive(true);
			Assert.Equal(new Vector3(x, 97, 23), container.position);
		}
	}
}
