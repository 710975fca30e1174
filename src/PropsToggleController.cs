/*
 * Handles a click on one of the three prop-category toggles. It plays the click sound, then uses
 * the GameObject's name to pick the category, stores its index in Variables.currSelectionIndex and
 * has PropsSelectionController show the matching background.
 */
using UnityEngine;

public class PropsToggleController : MonoBehaviour {

    public PropsSelectionController propsSelectionController;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void onToggleClicked ()
    {
        GameManager.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND);

        // hats toggle selected
        if (this.name.Equals("btn_Hat") && this.GetComponent<UnityEngine.UI.Toggle>().isOn == true)
        {
            Variables.currSelectionIndex = 0;
            propsSelectionController.setHatsSelectionBG();
        }

        // glasses toggle selected
        else if (this.name.Equals("btn_Glasses") && this.GetComponent<UnityEngine.UI.Toggle>().isOn == true)
        {
            Variables.currSelectionIndex = 1;
            propsSelectionController.setGlassesSelectionBG();
        }

        //hair toggle selected
        else if (this.name.Equals("btn_Hair") && this.GetComponent<UnityEngine.UI.Toggle>().isOn == true)
        {
            Variables.currSelectionIndex = 2;
            propsSelectionController.setHairSelectionBG();
        }
    }
}
