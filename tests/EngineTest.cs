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
}
