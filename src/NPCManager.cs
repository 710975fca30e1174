/*
 * Once, at scene start, activates every NPC whose collider lies within 150 units of the object
 * tagged Player. It also turns on the animator of each one whose name lacks the fish group string,
 * and tells allies among them to use theirs.
 */
using UnityEngine;

//class responsible for Managing NPC's
public class NPCManager : MonoBehaviour {

	const float detectionSphereRadius = 150f;
	const string tropicalFishGroup = "TropicalFishGroup";
    //finds the NPC within a 150 meter radius
	void Start(){
        GameObject player = GameObject.FindWithTag("Player");
        Collider[] hitColliders = Physics.OverlapSphere(player.transform.position, detectionSphereRadius);
        for (int i = 0; i < hitColliders.Length; i++) {
            if (hitColliders[i].GetComponent<NPC>())
            {
                hitColliders[i].GetComponent<NPC>().setActiveStatus(true);
                // Fish groups stay active but get no animator calls.
                if (!hitColliders[i].name.Contains(tropicalFishGroup))
                {
                    hitColliders[i].GetComponent<NPC>().getNPCAnimation().turnOnAnimator();
                    if (hitColliders[i].GetComponent<NPCAlly>())
                    {
                        hitColliders[i].GetComponent<NPCAlly>().useAnimator(true);
                    }
                }
            }
        }
    }
}
