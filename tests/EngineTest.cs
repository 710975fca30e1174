using System.Linq;
using UnityEngine;
using UnityStandIn;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from a reset engine, the saved settings at their defaults and the per-level
/// flags cleared.
/// </summary>
public abstract class EngineTest
{
	protected EngineTest()
	{
		Host.Reset();
		Host.Echo = false;
		UserPrefs.Load();
		Variables.Reset();
		Variables.currentModeType = Variables.ModeType.FreeRideMode;
	}

	// The game's start: MenuScene's object with SwitchScene, one frame.
	protected static void StartGame()
	{
		new GameObject("SceneSwitcher").AddComponent<SwitchScene>();
		Host.RunFrames(1);
	}

	protected static GameObject Child(GameObject parent, string name, params System.Type[] components)
	{
		var child = new GameObject(name);
		child.transform.parent = parent.transform;
		foreach (System.Type type in components) child.AddComponent(type);
		return child;
	}

	// A serialized private field, as the scene assigns it.
	protected static void Assign(object component, string field, object value)
	{
		component.GetType().GetField(field, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(component, value);
	}

	protected static GameObject Tagged(string name, string tag, params System.Type[] components)
	{
		var go = new GameObject(name) { tag = tag };
		foreach (System.Type type in components) go.AddComponent(type);
		return go;
	}

	protected static GameObject Inactive(string name, string tag = "Untagged")
	{
		GameObject go = Tagged(name, tag);
		go.SetActive(false);
		return go;
	}

	// A horse that a menu or the HUD can find, standing still.
	protected static PlayerController StandingHorse()
	{
		GameObject body = Inactive("Horse", "Player");
		body.AddComponent<Animator>();
		var horse = body.AddComponent<PlayerController>();
		horse.enabled = false;
		body.SetActive(true);
		return horse;
	}

	protected static AudioSource Music { get { return SoundManager.Instance.GetComponentsInChildren<AudioSource>().Single(s => s.clip && s.clip.name == "MenuMusic"); } }
	protected static AudioSource Effects { get { return SoundManager.Instance.GetComponentsInChildren<AudioSource>().Single(s => !s.clip); } }
}
