using UnityEngine;

public class IgnoreCollider : MonoBehaviour {
	
	// Use this for initialization
	void Start () {   

		//collects all colliders of this object and its children
		var triggerList = GetComponentsInChildren<Collider>();
		
		// Pairs are visited both ways and each collider with itself; repeated ignores are
		// harmless. Disabled colliders keep colliding.
		for (int i = 0; i < triggerList.Length; i++)
		{
			for (int j = 0; j < triggerList.Length; j++)
			{
				//makes each pair of enabled colliders ignore each other
				if (triggerList[j].enabled && triggerList[i].enabled)
					Physics.IgnoreCollision(triggerList[i], triggerList[j]);
			}
		}
		
	}
	
}
