/*
 * Drives the sea creatures, prey health, the shark respawner and the touch joystick with the
 * engine clock, then checks where each one ends up. Creatures are built inactive with physics
 * parts and a disabled Animator, so the NPCs manager, added last, decides which of them wake. The
 * joystick case feeds touches frame by frame through the began, moved and ended phases.
 */
using UnityEngine;
using UnityStandIn;
using Xunit;

public class CreatureTests : EngineTest
{
	/// <summary>
	/// Builds the creature inactive at the given z, so none of its components start until the test
	/// has set its fields and activated it. The Animator starts disabled, so the test can see
	/// whether waking turns it on.
	/// </summary>
	static T Creature<T>(string name, float z) where T : NPC
	{
		GameObject go = Inactive(name);
		go.transform.position = new Vector3(0, 0, z);
		go.AddComponent<Collider>();
		go.AddComponent<Rigidbody>();
		go.AddComponent<Animator>().enabled = false;
		return go.AddComponent<T>();
	}

	[Fact]
	public void NPCsInRangeWakeUpAllyWandersFollowsAndGoesAwayAndQuestNPCWalksInTurns()
	{
		Tagged("Player", "Player");
		NPCAlly ally = Creature<NPCAlly>("Dolphin", 50);
		ally.casualSpeed = 2; ally.followSpeed = 4; ally.escapeSpeed = 6; ally.allyTurnSpeed = 3;
		NPCAlly far = Creature<NPCAlly>("FarDolphin", 500);
		NPCQuest quest = Creature<NPCQuest>("TropicalFishGroup_1", 20);
		quest.moveSpeed = 2; quest.walkInterval = 1;
		// The creatures are activated only after their speeds are set, and the manager comes last.
		// FarDolphin at z = 500 must stay asleep and unmoved, while Dolphin at z = 50 must wake.
		foreach (NPC npc in new NPC[] { ally, far, quest }) npc.gameObject.SetActive(true);
		new GameObject("NPCs").AddComponent<NPCManager>();

		Host.RunFor(1f);
		Assert.True(ally.GetComponent<Animator>().enabled && ally.getNPCAnimation().currentAnimationEquals("IsLocomotion"));
		Assert.False(far.GetComponent<Animator>().enabled || quest.GetComponent<Animator>().enabled);
		Assert.Equal(new Vector3(0, 0, 500), far.transform.position);
		Assert.Equal(150f, ally.transform.eulerAngles.y, 2);
		// The fish starts at z = 20, and 22 matches that start plus moveSpeed 2 over the
		// one-second run.
		Assert.Equal(22f, quest.transform.position.z, 3);
		Assert.True(quest.getNPCAnimation().currentAnimationEquals("IsLocomotion"));
		// Half a second later the fish is idle and holds still for the next 0.4 s. After 1.2 s
		// more it faces 180 degrees.
		Host.RunFor(0.5f);
		Assert.True(quest.getNPCAnimation().currentAnimationEquals("IsIdle"));
		float idle = quest.transform.position.z;
		Host.RunFor(0.4f);
		Assert.Equal(idle, quest.transform.position.z);
		Host.RunFor(1.2f);
		Assert.Equal(180f, quest.transform.eulerAngles.y, 2);

		// Disabling the ally stops its own updates, so each followPlayer call below is one step
		// that the test counts. The Player object stands at the origin.
		ally.enabled = false;
		ally.transform.position = new Vector3(10, 0, 0);
		ally.transform.rotation = Quaternion.identity;
		ally.followPlayer();
		// From x = 10 facing +z, the origin lies at heading 270. A first step that lands between
		// 300 and 359 has turned only part of the way down from 0.
		Assert.InRange(ally.transform.eulerAngles.y, 300f, 359f);
		for (int i = 0; i < 200; i++) ally.followPlayer();
		Assert.True(Vector3.Distance(ally.transform.position, Vector3.zero) < 1f);
		Assert.True(ally.getNPCAnimation().currentAnimationEquals("IsLocomotion"));
		ally.transform.rotation = Quaternion.identity;
		float near = ally.transform.position.z;
		ally.goAway();
		// After the rotation reset the ally faces +z, so one goAway step moves escapeSpeed 6 times
		// one frame's time along z.
		Assert.Equal(6f * Host.FrameTime, ally.transform.position.z - near, 3);
	}

	[Fact]
	public void NPCHealthRunsDownToDeath()
	{
		var health = new NPCHealth(100);
		// 100 minus 60 leaves it alive, and the further 40 brings it to zero, which counts as
		// dead.
		health.reduceHealth(60);
		Assert.False(health.getDeathStatus());
		health.reduceHealth(40);
		Assert.True(health.getDeathStatus());
	}

	[Fact]
	public void SavedSharkComesBackTenSecondsLaterAndOtherNamesAreDropped()
	{
		GameObject shark = Host.Prefab("Shark");
		var spawner = new GameObject("Spawner").AddComponent<SpawnManager>();
		spawner.shark = shark;
		// The SHARK entry must come back about ten seconds after this save: there is none at 9.9 s
		// in total and one at 11.9 s. The NONE entry, saved a second later, must never be spawned.
		spawner.saveEnemyTransform(new EnemyBO { enemyName = EnemyBO.Enemies.SHARK, enemyPosition = new Vector3(5, -2, 9), enemyRotation = Quaternion.Euler(0, 90, 0) });
		Host.RunFor(1f);
		spawner.saveEnemyTransform(new EnemyBO { enemyName = EnemyBO.Enemies.NONE, enemyPosition = new Vector3(1, 1, 1) });
		Host.RunFor(8.9f);
		Assert.Null(GameObject.Find("Shark(Clone)"));
		Host.RunFor(2f);
		GameObject back = GameObject.Find("Shark(Clone)");
		Assert.Equal(new Vector3(5, -2, 9), back.transform.position);
		Assert.Equal(90f, back.transform.eulerAngles.y, 3);
		// Exactly one instantiation in the log shows that the NONE entry was dropped rather than
		// spawned as well.
		Assert.Single(Host.Log.FindAll(l => l == "Instantiate Shark(Clone)"));
	}

	[Fact]
	public void TouchPutsAJoystickWhereItBeginsAndThePlayerSteersByIt()
	{
		Host.Prefab("Single Joystick").tag = "Single Joystick";
		new GameObject("Touch").AddComponent<JoyStickInsantiate>();
		// A began touch at (100, 100) should place the joystick prefab there within one frame.
		Host.SetTouches(new Touch { phase = TouchPhase.Began, position = new Vector2(100, 100) });
		Host.RunFrames(1);
		Assert.Equal(new Vector3(100, 100, 0), GameObject.FindWithTag("Single Joystick").transform.position);

		// A separate Joystick object stands at the touch's start, and the moved touch drags to
		// (150, 200), an offset of (50, 100). This is held for a second while the Rider steers by
		// it.
		Tagged("Joystick", "Joystick", typeof(EasyMobileJoystick)).transform.position = new Vector3(100, 100, 0);
		Player player = Tagged("Rider", "Untagged", typeof(CharacterController), typeof(Player)).GetComponent<Player>();
		Host.SetTouches(new Touch { phase = TouchPhase.Moved, position = new Vector2(150, 200) });
		Host.RunFor(1f);
		Assert.Equal(32.5f, player.transform.eulerAngles.y, 1);
		Assert.Equal(-4f, player.transform.position.y, 2);
		Assert.InRange(player.transform.position.z, 9f, 10f);

		// An ended touch removes the joystick within one frame.
		Host.SetTouches(new Touch { phase = TouchPhase.Ended, position = new Vector2(150, 200) });
		Host.RunFrames(1);
		Assert.Null(GameObject.FindWithTag("Single Joystick"));
	}
}
