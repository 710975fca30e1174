/*
 * Closes this popup: the close button handler destroys the whole GameObject.
 */
using UnityEngine;

public class AdNotAvailableListener : MonoBehaviour {
	
	void Start () {
	
	}
	
	void Update () {
	
	}
	
	public void onCloseBtnClick(){
	
		Destroy(gameObject);
	}
}
