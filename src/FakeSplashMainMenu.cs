using UnityEngine;
using UnityEngine.UI;

public class FakeSplashMainMenu : MonoBehaviour
{

    // Use this for initialization
    void Awake()
    {
        GetComponent<Image>().enabled=true;

        // The splash stays opaque for 0.3 s before it fades.
        Invoke("FadeIt",0.3f);
    }
    void FadeIt()
    {
        GetComponent<Image>().CrossFadeAlpha(0, 1.0f, true);
        // Deactivated just after the one-second fade has finished.
        Invoke("DisbaleIt",1.01f);
    }
    void DisbaleIt()
    {
        gameObject.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {

    }
}
