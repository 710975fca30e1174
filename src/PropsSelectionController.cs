/*
 * Keeps the hat, glasses and hair option backgrounds mutually exclusive. Each setter turns one on
 * and the other two off, and hideAllSelections, also run at Start, turns all three off.
 */
using UnityEngine;
using UnityEngine.UI;

public class PropsSelectionController : MonoBehaviour {
    public GameObject hatsOptionsBG;
    public GameObject glassesOptionsBG;
    public GameObject hairOptionsBG;

    // Use this for initialization
    void Start () {
        hideAllSelections();
    }
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// Called by PropsToggleController after it sets Variables.currSelectionIndex to 0.
    /// </summary>
    public void setHatsSelectionBG ()
    {
        hatsOptionsBG.SetActive(true);
        glassesOptionsBG.SetActive(false);
        hairOptionsBG.SetActive(false);
    }

    public void setGlassesSelectionBG()
    {
        hatsOptionsBG.SetActive(false);
        glassesOptionsBG.SetActive(true);
        hairOptionsBG.SetActive(false);
    }

    public void setHairSelectionBG()
    {
        hatsOptionsBG.SetActive(false);
        glassesOptionsBG.SetActive(false);
        hairOptionsBG.SetActive(true);
    }

    public void hideAllSelections()
    {
        hatsOptionsBG.SetActive(false);
        glassesOptionsBG.SetActive(false);
        hairOptionsBG.SetActive(false);
    }
}
