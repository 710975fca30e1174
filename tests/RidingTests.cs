/*
 * Drives the horse, its hurdle reactions and the HUD speed bar through the engine host, and checks
 * the riding rules by their numbers. Ride builds the HUD and the horse while both are inactive,
 * adds each child and component the tests read, then activates both so their wake-up code sees
 * every field already set. Hit sends a collision message straight to the horse with one contact at
 * (1,0,5), so each test decides exactly when a hit happens without waiting on physics. Each test
 * must call Ride first, since the shared fields below are only set there.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityStandIn;
using Xunit;

public class RidingTests : EngineTest
{
	/// <summary>
	/// Holds originalSpeed 6 and fastBtnSpeed 12; the speed bar fill the tests check is speed
	/// divided by 12.
	/// </summary>
	EventHandler hud;
	PlayerController horse;
	HurdleHit hits;

	// The horse and the HUD as the level scene holds them, woken together as a scene is.
	void Ride(float speed)
	{
		GameObject hudObject = Tagged("Hud", "Hud");
		// Kept inactive until every reference is assigned; activation comes last in Ride.
		hudObject.SetActive(false);
		hud = hudObject.AddComponent<EventHandler>();
		hud.originalSpeed = 6;
		hud.slowBtnSpeed = 3;
		hud.fastBtnSpeed = 12;
		hud.speedBar = Child(hudObject, "SpeedBar", typeof(Image)).GetComponent<Image>();

		GameObject body = Tagged("Horse", "Player", typeof(Animator));
		body.SetActive(false);
		// Tests later find these children by name, so the names must stay as written.
		foreach (string effect in new[] { "WindEffect", "RunningEffect", "WaterEffect" }) Child(body, effect, typeof(ParticleSystem));
		Child(body, "WaterPatchCollider", typeof(Collider));
		Child(body, "SurfaceCollider", typeof(Collider));
		body.AddComponent<PlayerEffectsController>();
		horse = body.AddComponent<PlayerController>();
		horse.translateSpeed = speed;
		horse.riderAnimator = Child(body, "Rider", typeof(Animator)).GetComponent<Animator>();
		hits = body.AddComponent<HurdleHit>();
		hits.dustEffect = Child(body, "Dust", typeof(ParticleSystem)).GetComponent<ParticleSystem>();
		hits.sparksEffect = Child(body, "Sparks", typeof(ParticleSystem)).GetComponent<ParticleSystem>();
		// HUD first, then horse, with all fields above already in place.
		hudObject.SetActive(true);
		body.SetActive(true);
	}

	static GameObject Obstacle(string name, string tag)
	{
		return Tagged(name, tag, typeof(Collider), typeof(Rigidbody));
	}

	void Hit(GameObject obstacle, string message = "OnCollisionEnter")
	{
		// The contact point (1,0,5) is where the sparks effect is expected to move on a jump hit.
		horse.gameObject.SendMessage(message, new Collision(obstacle, new ContactPoint(new Vector3(1, 0, 5))));
	}

	[Fact]
	public void HorseRunsAtItsSpeedSteersByCalibratedTiltAndStandsWhenDisabled()
	{
		Ride(5);
		horse.turnSpeed = 0.5f;
		// A reference tilt of 0.2 equal to the sideways acceleration gives a zero offset, so the
		// horse runs straight for the first second.
		horse.accelerometerRefrenceVal = 0.2f;
		Host.SetAcceleration(new Vector3(0.2f, 0, 0));
		Host.RunFor(1f);
		// Speed 5 for one second moves the horse 5 units along z.
		Assert.Equal(5f, horse.transform.position.z, 3);
		Assert.Equal(0f, horse.transform.eulerAngles.y, 3);
		Assert.True(horse.playerAnimation.GetCurrentAnimationState("Run"));
		Assert.True(horse.transform.Find("RunningEffect").GetComponent<ParticleSystem>().isPlaying);

		Host.SetAcceleration(new Vector3(0.6f, 0, 0));
		Host.RunFor(1f);
		// Tilt 0.6 less reference 0.2 gives 0.4; times turnSpeed 0.5 times 90 gives 18 degrees of
		// yaw after one second.
		Assert.Equal(0.4f * 0.5f * 90f, horse.transform.eulerAngles.y, 2);

		horse.enabled = false;
		Vector3 stand = horse.transform.position;
		Host.RunFor(1f);
		Assert.Equal(stand, horse.transform.position);
	}

	[Fact]
	public void EachKindOfHitSlowsTheHorseAsHurdleHitSays()
	{
		Ride(10);
		GameObject jump = Obstacle("Rock", "JumpObstacle");
		Host.RunFrames(1);
		// After one frame the surface collider ignores the jump obstacle, so only the messages
		// sent by Hit reach the horse.
		Assert.True(Physics.GetIgnoreCollision(horse.transform.Find("SurfaceCollider").GetComponent<Collider>(), jump.GetComponent<Collider>()));

		// Above originalSpeed: down to it with the bar at half; sparks; the obstacle falls, once.
		Hit(jump);
		// Speed 10 is above originalSpeed 6, so it drops to 6, and 6 / 12 fills the bar to 0.5.
		Assert.Equal(6f, horse.translateSpeed);
		Assert.Equal(0.5f, hud.speedBar.fillAmount);
		Assert.True(hits.sparksEffect.isPlaying && !hits.dustEffect.isPlaying);
		Assert.Equal(new Vector3(1, 0, 5), hits.sparksEffect.transform.position);
		Assert.False(jump.GetComponent<Rigidbody>().isKinematic);
		// A second hit on the same obstacle leaves the fall count at 1.
		Hit(jump);
		Assert.Equal(1f, hits.HurdleFallCount);

		// Below it: less 2 with a floor of 2; a fence gives dust.
		horse.translateSpeed = 3;
		// 3 less 2 is 1, which is raised to the floor of 2.
		Hit(Obstacle("fence_01", "JumpObstacle"));
		Assert.Equal(2f, horse.translateSpeed);
		Assert.True(hits.dustEffect.isPlaying);

		horse.translateSpeed = 8;
		// A rival at 8 drops by 1.5 to 6.5; at 3 the next rival hit leaves it unchanged.
		Hit(Obstacle("Rival", "AIHorses"));
		Assert.Equal(6.5f, horse.translateSpeed);
		horse.translateSpeed = 3;
		Hit(Obstacle("Rival", "AIHorses"));
		Assert.Equal(3f, horse.translateSpeed);

		horse.translateSpeed = 4;
		// Tree hurdles arrive through OnTriggerEnter with a collider rather than a collision; 4
		// drops to 2, and the bar reads 2/12.
		horse.gameObject.SendMessage("OnTriggerEnter", Obstacle("Tree", "TreeHurdles").GetComponent<Collider>());
		Assert.Equal(2f, horse.translateSpeed);
		Assert.Equal(2f / 12f, hud.speedBar.fillAmount, 4);
		Assert.Equal(3f, hits.HurdleFallCount);
		// Six hits are sent in this test, but five hit sounds and three falls (rock, fence, tree)
		// are expected.
		Assert.Equal(5, Host.Log.Count(l => l.Contains("HITSOUND")));
	}

	[Fact]
	public void WaterSlowsOnceASecondAndLeavingItRestoresTheRun()
	{
		Ride(10);
		GameObject water = Obstacle("Water", "WaterPatch");
		Host.RunFrames(1);
		ParticleSystem run = horse.transform.Find("RunningEffect").GetComponent<ParticleSystem>();
		ParticleSystem splash = horse.transform.Find("WaterEffect").GetComponent<ParticleSystem>();

		Hit(water);
		Hit(water);
		// Two hits in a row slow the horse only once: 10 becomes 8.
		Assert.Equal(8f, horse.translateSpeed);
		Assert.Equal(1f, hits.HurdleFallCount);
		Assert.True(splash.isPlaying && !run.isPlaying);
		Assert.Contains(Host.Log, l => l.Contains("WATERSPLASHSOUND"));
		// Staying in the water patch marks the effects controller as on water.
		Hit(water, "OnCollisionStay");
		Assert.True(horse.effectsController.isOnWater);

		// After a second the repeat wait has passed, so the next hit slows the horse again: 5
		// becomes 4.
		Host.RunFor(1f);
		horse.translateSpeed = 5;
		Hit(water);
		Assert.Equal(4f, horse.translateSpeed);

		// Leaving the water clears the flag and swaps the splash back to the running effect.
		Hit(water, "OnCollisionExit");
		Assert.False(horse.effectsController.isOnWater);
		Assert.True(run.isPlaying && !splash.isPlaying);
	}

	[Fact]
	public void SpeedComesBackOverTwoSecondsAndANewHitEndsTheOldRecovery()
	{
		Ride(5);
		Host.RunFrames(1);
		// Speed 5 is below 6, so the hit gives 3; one second into the two-second recovery the
		// speed is 4.5, halfway back to 6.
		Hit(Obstacle("Rock", "JumpObstacle"));
		Host.RunFor(1f);
		Assert.Equal(4.5f, horse.translateSpeed, 2);
		Assert.Equal(4.5f / 12f, hud.speedBar.fillAmount, 3);

		// The hit at 4.5 gives 2.5; one second later the speed is 4.25, halfway from 2.5 to 6, so
		// the first recovery no longer adds to it.
		Hit(Obstacle("Rock2", "JumpObstacle"));
		Host.RunFor(1f);
		Assert.Equal(4.25f, horse.translateSpeed, 2);
		// 1.1 more seconds passes the two-second recovery, which ends exactly at originalSpeed 6.
		Host.RunFor(1.1f);
		Assert.Equal(6f, horse.translateSpeed);
	}
}
