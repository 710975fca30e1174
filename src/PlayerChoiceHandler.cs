/*
 * Moves the main camera between horse view points for the player-choice screen and sets up the
 * chosen horse's panels, name image and skills. Awake collects the view points and the camera and
 * starts a repeating neigh sound. Start loads the saved prefs and derives Constants.HorseIndex
 * from the saved player ID. Each frame the camera then eases toward the view point at that index.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class PlayerChoiceHandler : MonoBehaviour
{

    public PlayerBuyController buyController;
   
    public Image PlayerNameImage;

    public Sprite[] PlayerNamesTexture;
   
    Transform MainCamera;
    Transform[] HorseViewPoints;
    Transform HorseViewPointsParent;

    bool isSliding = false;
    bool slideDoor = false;
    Refrences refObj;
     float lerp_factor = 2f;


    void Awake()
    {
        GetHorseViewPoints();
       
        MainCamera = Camera.main.transform;

        // Invoked by method name, so renaming playNeighSound breaks it silently; it first plays
        // after 2 seconds, then every 8.
        InvokeRepeating("playNeighSound", 2, 8);
        
    }


    void Start()
    {
        UserPrefs.Load();
        // The view point index runs opposite to the player ID: for example, playerID 1 selects
        // view point 3. The result must stay within the child count of HorseViewPoints.
        Constants.HorseIndex = 4 - UserPrefs.playerID;
        buyController.setBuyPanel();
        buyController.setUpgradePanel();
        PlayerNameImage.sprite = PlayerNamesTexture[UserPrefs.playerID];
        this.gameObject.GetComponent<PlayerSkills>().Evolve();

        
    }

    // Update is called once per frame
	void Update () {

        // Each frame covers a fraction of the remaining gap (about 3.3% at 60 fps), so the camera
        // slows as it nears the target.
        MainCamera.position = Vector3.Lerp(MainCamera.position, HorseViewPoints[Constants.HorseIndex].position, Time.deltaTime * lerp_factor);
        MainCamera.rotation = Quaternion.Lerp(MainCamera.rotation, HorseViewPoints[Constants.HorseIndex].rotation, Time.deltaTime * lerp_factor);
    
	}

    public void GetHorseViewPoints()
    {
        HorseViewPointsParent = GameObject.Find("HorseViewPoints").transform;
        HorseViewPoints = new Transform[HorseViewPointsParent.childCount];

        for (int i = 0; i < HorseViewPoints.Length; i++)
        {
            // Index i follows the hierarchy order of the children under HorseViewPoints.
            HorseViewPoints[i] = HorseViewPointsParent.GetChild(i);

        }
    }

    void playNeighSound()
    {
        SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.NEIGHSOUND);
    }


    
}
