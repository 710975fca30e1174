/*
 * Holds scene references for a race and picks which map path stays active. Awake gathers the path
 * parents and hides all but one, chosen by mode. In free ride the saved level is kept, in survival
 * index 24 and in double bet the LevelsDevelopment index. Start finds the player, loads a speed
 * factor from prefs and schedules the AI horse lookup. Update shows the player's scaled speed. AI
 * horses are handed scrollbars one by one through GetAIHorseScrollBar.
 */
using UnityEngine;
using UnityEngine.UI;

public class Refrences : MonoBehaviour {

	[HideInInspector]
	public GameObject Player;

	PlayerController playerBody;
    LevelsDevelopment devObj;
	[HideInInspector]
	public GameObject[] AIHorses;

	public Image WrongWayImage;

	public Image PerfectJumpImage;


	public Transform MapPointsMainParent;

	[HideInInspector]
	public Transform[] MapPointsParent;

	public Scrollbar PlayerDistancebar;
	public Scrollbar[] AIHorsesbar;
	int ScrollbarCount;
	public GameObject LevelSucessfullEffect;
	public CanvasGroup HudCanvas;
	public int numberOfPerfectJumps;
	Button b;

    public Text CurrentSpeed;

    [HideInInspector]
    public int Lap;

    int speedFactor, speed;

	void Awake()
	{
        if (Variables.currentModeType == Variables.ModeType.SurvivalMode)
        {
            // Lap is set only in survival mode; in other modes it keeps its default of 0.
            Lap = 1;
        }

        devObj = GetComponent<LevelsDevelopment>();

        WrongWayImage.enabled = false;
		numberOfPerfectJumps = 0;

		// GetPath builds a new array from the children of MapPointsMainParent and does not use the
		// array passed in.
		MapPointsParent = GetPath (MapPointsMainParent, MapPointsParent);

		if (Variables.currentModeType == Variables.ModeType.FreeRideMode)
		{
            for (int i = 0; i < MapPointsParent.Length; i++)
            {
                if (i != UserPrefs.currentLevel)
                {
                    MapPointsParent[i].gameObject.SetActive(false);
                }
            }
		}
		else if (Variables.currentModeType == Variables.ModeType.SurvivalMode)
		{
			for(int i=0;i<MapPointsParent.Length;i++)
			{
                if (i != 24)
                {
                    MapPointsParent[i].gameObject.SetActive(false);
                }
			}
		}
        else if (Variables.currentModeType == Variables.ModeType.DoubleBetMode)
        {
            for (int i = 0; i < MapPointsParent.Length; i++)
            {
                if (i != devObj.doubleBetModeLevelIndex)
                {
                    MapPointsParent[i].gameObject.SetActive(false);
                }
            }
        }

		// Starting at -1 makes the first GetAIHorseScrollBar call return the bar at index 0.
		ScrollbarCount = -1;

	}


	// Use this for initialization
	void Start () {




		Player = GameObject.FindWithTag("Player");
		playerBody = Player.GetComponent<PlayerController> ();



		// AIHorses is filled one second after Start, so horses tagged after that moment are left
		// out.
		Invoke ("InvokeStart",1.0f);
        // PlayerPrefs.GetInt returns 0 for a missing key, so with neither key saved the displayed
        // speed is always 0.
        speedFactor = PlayerPrefs.GetInt("Item1Speed") + PlayerPrefs.GetInt("Item1Stamina");
        Shader.WarmupAllShaders();
	}

	void InvokeStart()
	{
		AIHorses = GameObject.FindGameObjectsWithTag ("AIHorses");
	}


	public Transform[] GetPath(Transform Parent,Transform[] childs)
	{

		childs = new Transform[Parent.childCount];
		for (int i=0;i<Parent.childCount;i++)
		{
			childs[i] = Parent.GetChild(i);

		}
		return childs;       
	}

	public void HideHud(int number,bool value)
	{
        HudCanvas.blocksRaycasts = value;
	}

	public Scrollbar GetAIHorseScrollBar()
	{

		// Each call enables and returns the next bar, so more calls than AIHorsesbar has entries
		// throw IndexOutOfRangeException.
		ScrollbarCount++;
		AIHorsesbar [ScrollbarCount].gameObject.SetActive(true);
		return AIHorsesbar [ScrollbarCount];
	}


    void Update()
    {
        // playerBody is set in Start, so this depends on Start having found a "Player"-tagged
        // object with a PlayerController.
        speed = (int)Mathf.Round(playerBody.translateSpeed);

        if(CurrentSpeed!=null)
        CurrentSpeed.text = ((speed * speedFactor)*.3f).ToString() +" Km/h";
    }

}
