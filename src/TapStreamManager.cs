using UnityEngine;

public class TapStreamManager : MonoBehaviour
{

    // Use this for initialization
    void Awake()
    {
        // Kept across scene loads so that tracking set up in Start persists.
        DontDestroyOnLoad(this);
    }

    // Use this for initialization
    void Start()
    {
        // Tracking is created in every build but the Amazon one.
        if (!UserPrefs.isAmazonBuild)
        {	Tapstream.Config config = new Tapstream.Config();
            Tapstream.Create("YOUR_ACCOUNT_NAME", "YOUR_SDK_SECRET", config);

        }

    }

    // Update is called once per frame
    void Update()
    {

    }



}/* EOF */
