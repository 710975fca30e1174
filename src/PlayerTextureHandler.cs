/*
 * Applies material[playerID] to this object's SkinnedMeshRenderer on Awake, so the array needs one
 * entry per player ID.
 */
using UnityEngine;

public class PlayerTextureHandler : MonoBehaviour
{
	public Material[] material;
	void Awake ()
	{
		setTexture ();
	}
	public void setTexture ()
	{
		SkinnedMeshRenderer render = GetComponent<SkinnedMeshRenderer>();
		render.material = material [UserPrefs.playerID];
	}
}
