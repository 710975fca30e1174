/*
 * On start, opens the first menu and switches the sound manager to its menu sound state.
 */
using UnityEngine;


public class SwitchScene : MonoBehaviour {
	
	
	// Use this for initialization
	void Start () { 
        SingeltonBase<MenuManager>.Instance.StartMenu();
        SingeltonBase<SoundManager>.Instance.setGameLevelSounds(GameManager.SoundState.MENUSOUND);

	}
	

	
}
