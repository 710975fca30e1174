/*
 * Spawns the mission objective popup from Resources 3 seconds after the scene starts.
 */
using UnityEngine;

public class MissionObjective : MonoBehaviour {
	
	void Start () {
		
		Invoke("instantiateMissionObjective",3);
	}
	
	void Update () {
		
	}
	
	private void instantiateMissionObjective(){
		
		Instantiate(Resources.Load("uGUIMenus/MissionObjectivePopUp"));
	}
}
