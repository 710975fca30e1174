/*
 * Checks timed menu and HUD effects by stepping the engine clock and sampling positions, alphas
 * and flags at chosen moments. One test follows the menu scene through its three-second wake, and
 * one follows fades and pulses. Another covers objects that copy, mirror or cull from others
 * within a single frame. The last covers collision helpers, whose effects appear as host log lines
 * and in the physics ignore table.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityStandIn;
using Xunit;

public class EffectsTests : EngineTest
{
	static T Add<T>(string name = "Object") where T : Component { return new GameObject(name).AddComponent<T>(); }

	[Fact]
	public void MenuSceneComesAliveAfterThreeSecondsAndItsPanelsSlideIn()
	{
		var camera = new GameObject("Camera", typeof(TranslateObject), typeof(MainMenuCameraController)).GetComponent<TranslateObject>();
		var horse = new GameObject("Horse", typeof(Animator), typeof(TranslateObject), typeof(MainMenuPlayerController)).GetComponent<TranslateObject>();
		// Both start disabled, and the camera has velocity (0, 0, 1). The wake comes at 3 s, so by
		// 4 s the camera has run about one second and its z reaches 1.
		camera.enabled = horse.enabled = false;
		camera.velocity = new Vector3(0, 0, 1);
		var whale = Add<MainMenuWhaleController>("Whale");
		var splash = new GameObject("Splash", typeof(Image), typeof(FakeSplashMainMenu)).GetComponent<Image>();
		// Of the two AnimationDown panels, the one named AnimalDescriptionPanel is expected to
		// stay at y = 0 while the other slides.
		Transform down = Add<AnimationDown>("Panel").transform, kept = Add<AnimationDown>("AnimalDescriptionPanel").transform;
		Transform right = Add<AnimationRight>().transform, bottom = Add<AnimationBottom>().transform, punch = Add<PunchAnimation>().transform;
		Transform idle = Add<IdleTransformation>().transform;

		// At 1 s the panels are mid-slide (0.5 and 0.325), the idle object is down at -1 and the
		// splash is fading. By 2.9 s the slides are done and the splash is hidden, but the camera
		// and horse still wait. At 4.0 s they are moving.
		Host.RunFor(1f);
		Assert.Equal(0.5f, down.position.y, 1);
		Assert.Equal(0.325f, right.position.x, 1);
		Assert.Equal(0f, kept.position.y);
		Assert.Equal(-1f, idle.position.y, 1);
		Assert.True(splash.canvasRenderer.GetAlpha() < 0.3f);
		Host.RunFor(1.9f);
		Assert.False(camera.enabled || horse.GetComponent<Animator>().GetBool("IsWalk"));
		Assert.Equal(0f, down.position.y, 3);
		Assert.Equal(0f, bottom.position.y, 3);
		Assert.Equal(Vector3.one, punch.localScale);
		Assert.False(splash.gameObject.activeSelf);
		Host.RunFor(1.1f);
		Assert.True(camera.enabled && horse.enabled && horse.GetComponent<Animator>().GetBool("IsWalk"));
		Assert.Equal(1f, camera.transform.position.z, 1);
		Assert.Equal(-4f, whale.transform.position.z, 1);
	}

	[Fact]
	public void FadesAndPulsesRunTheirCourse()
	{
		var fader = Add<ImageFader>();
		// The Image is assigned right after the fader is added, before any frame runs.
		fader.img = fader.gameObject.AddComponent<Image>();
		var feed = new GameObject("Feed", typeof(CanvasGroup), typeof(FeedPlayerController)).GetComponent<FeedPlayerController>();
		var score = Add<ScoreEventManager>();
		score.eventCanvasGroup = score.gameObject.AddComponent<CanvasGroup>();
		Tagged("LevelComplete", "LevelComplete", typeof(CanvasGroup), typeof(LevelCompleteFade));
		// During the first second the fader reaches full alpha, while the feed and score groups
		// stay at 0 and LevelComplete still exists. The score panel is then shown and told to
		// hide, and the feed fade is started.
		Host.RunFor(1f);
		Assert.Equal(1f, fader.img.canvasRenderer.GetAlpha(), 2);
		Assert.Equal(0f, feed.GetComponent<CanvasGroup>().alpha);
		Assert.Equal(0f, score.eventCanvasGroup.alpha);
		Assert.NotNull(GameObject.FindWithTag("LevelComplete"));
		score.showEventPanel();
		score.HideScore();
		feed.startFade = true;
		Host.RunFor(1f);
		// After another second LevelComplete is gone, the fader is back near 0 and the score panel
		// is still fully shown. 1.1 s later the panel has hidden and the feed is partway, between
		// 0.19 and 0.81.
		Assert.Null(GameObject.FindWithTag("LevelComplete"));
		Assert.Equal(0f, fader.img.canvasRenderer.GetAlpha(), 1);
		Assert.Equal(1f, score.eventCanvasGroup.alpha);
		Host.RunFor(1.1f);
		Assert.Equal(0f, score.eventCanvasGroup.alpha);
		Assert.InRange(feed.GetComponent<CanvasGroup>().alpha, 0.19f, 0.81f);
	}

	[Fact]
	public void FollowersCullingReflectionPreyBodiesAndLoadingDoWhatTheirCommentsSay()
	{
		// Rain is expected to take the horse's x, keep its own height of 20 and sit 3 ahead of the
		// horse's z, so (4, 1, 10) gives (4, 20, 13).
		Tagged("Horse", "Player").transform.position = new Vector3(4, 1, 10);
		var rain = Add<RainPositionController>("Rain");
		rain.transform.position = new Vector3(0, 20, 0);
		GameObject camera = Tagged("Camera", "MainCamera", typeof(Camera));
		// The probe mirrors the camera's height, so the camera at (1, 5, 2) gives the probe (1,
		// -5, 2).
		camera.transform.position = new Vector3(1, 5, 2);
		Add<OcclusionController>();
		var probe = new GameObject("Probe", typeof(ReflectionProbe), typeof(RealtimeReflection));
		GameObject prey = new GameObject("Prey", typeof(Rigidbody), typeof(PreyRigidbodyFPSDrop));
		GameObject leg = Child(prey, "Leg", typeof(Rigidbody));
		Add<LoadingScreen>();
		// With 1024 reported memory, layer 12 culls at 30. A second controller, added after 2048
		// is reported, sets it to 50.
		Host.SetMemory(1024);
		Host.RunFrames(1);
		Assert.Equal(ThreadPriority.Low, Application.backgroundLoadingPriority);
		Assert.Equal(new Vector3(4, 20, 13), rain.transform.position);
		Assert.Equal(30f, camera.GetComponent<Camera>().layerCullDistances[12]);
		Assert.Equal(new Vector3(1, -5, 2), probe.transform.position);
		// Both the prey and its child leg carry a Rigidbody, and each must gain the component.
		Assert.NotNull(prey.GetComponent<RigidBodyFPSDrop>());
		Assert.NotNull(leg.GetComponent<RigidBodyFPSDrop>());

		Host.SetMemory(2048);
		Add<OcclusionController>();
		Host.RunFrames(1);
		Assert.Equal(50f, camera.GetComponent<Camera>().layerCullDistances[12]);
	}

	[Fact]
	public void CollisionHelpersSparkLogAndIgnore()
	{
		GameObject hurdle = new GameObject("Hurdle", typeof(HurdleEffectController), typeof(CheckCollision));
		// The first hit is an untagged rock and the second a Player-tagged horse. Both make
		// sparks, the breakable sound plays only once, and the rock's name is logged as an error.
		hurdle.SendMessage("OnCollisionEnter", new Collision(new GameObject("Rock")));
		hurdle.SendMessage("OnCollisionEnter", new Collision(Tagged("Horse", "Player")));
		Assert.Equal(2, Host.Log.FindAll(l => l == "Instantiate Sparks(Clone)").Count);
		Assert.Single(Host.Log.FindAll(l => l == "Audio: one shot Breakable0"));
		Assert.Contains("Error: Rock", Host.Log);

		GameObject body = new GameObject("Body", typeof(Collider));
		// The body and child B are enabled colliders, while Off is disabled, so only the body-to-B
		// pair should be ignored.
		Collider a = body.GetComponent<Collider>(), b = Child(body, "B", typeof(Collider)).GetComponent<Collider>(), off = Child(body, "Off", typeof(Collider)).GetComponent<Collider>();
		off.enabled = false;
		body.AddComponent<IgnoreCollider>();
		Host.RunFrames(1);
		Assert.True(Physics.GetIgnoreCollision(a, b));
		Assert.False(Physics.GetIgnoreCollision(a, off));
	}
}
