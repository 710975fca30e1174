/*
 * Singleton component, reached through the base's Instance, with no members of its own.
 */
using UnityEngine;

public class ObjectsResetManager : SingletonForScripts<ObjectsResetManager> {
	

}
