/*
 * Runs a minigame inside a popup and shows its result. Init copies the popup data into DataDB, and
 * Start then runs the state machine from Open to Show. There the "title" entry selects the 11
 * Meter or Skateboard minigame, the Location object and the Suchtdruck container are hidden, and a
 * session starts. end11Meter and endSkate show the score screen and save the new level.
 * closePopupNoConditions moves to Close, which applies the matching Actions effect, restores what
 * was hidden, clears popupIsOpen and destroys the popup.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;            // Text
using UnityEngine.SceneManagement;
using DG.Tweening;
using MonsterLove.StateMachine;
public class PopupMinigameControl : MonoBehaviour {

     public enum States {
			Open,
			Show,
			Close
			}

    private MainGameLogic MainGameLogic;
	private Dialogs Dialogs;
    private GameStats GameStats;
	private Actions Actions;
	
	private GameObject Minigames;

     // UI Elements
    public GameObject MariusTexteContainer;
    public Text MariusTitleTxt;
    public Text MariusTrefferTxt;
    public Text MariusLevelTxt;

    public GameObject RahimTexteContainer;
    public Text RahimTitleTxt;
    public Text RahimDistanzTxt;
    public Text RahimLvlupTxt;
    public Text RahimLevelTxt;

    public GameObject PortraitMarius;
    public GameObject PortraitRahim;
    public GameObject PopBG;

    private GameObject LocationsContainer;

    public GameObject OKButton;


    // State Machine Vars
	public Dictionary<string,string> DataDB = new Dictionary<string,string>();

	/// <summary>
	/// Copies every entry into DataDB, overwriting any key already there. It must run before Start,
	/// because Show_Enter reads DataDB["title"] and a missing key throws.
	/// </summary>
	public bool Init(Dictionary<string,string> newPopupDict)
	{
        Debug.Log("INIT popup game");
        foreach (string key in newPopupDict.Keys)
        {
            Debug.Log(key+" : "+newPopupDict[key]);
			DataDB[key] = newPopupDict[key];
		}
		return true;
	}

    private string gameType;



	StateMachine <States> fsm;

	void Awake()
	{
	}

	// Use this for initialization
	void Start () {
		
        Debug.Log("POPUP MINIGAME START");
		this.MainGameLogic = GameObject.Find("MainGameLogic").GetComponent<MainGameLogic>();
		this.Dialogs = GameObject.Find("MainGameLogic").GetComponent<Dialogs>();
		this.GameStats = GameObject.Find("MainGameLogic").GetComponent<GameStats>();
		this.Actions = GameObject.Find("MainGameLogic").GetComponent<Actions>();
        Minigames = GameObject.Find("Minigames");

        LocationsContainer = GameObject.Find("Location");

        // kick off state machine
		fsm = StateMachine<States>.Initialize(this);
		// Open_Enter switches straight to Show, so both enter handlers run within this call.
		fsm.ChangeState(States.Open);
	}



    /// <summary>
    /// Swaps the running 11 Meter minigame for the result screen: it shows the OK button,
    /// background and portrait, hides Minigames[0], then displays the hits and level and stores the
    /// level in level_11meter.
    /// </summary>
    public void end11Meter(int mgsessionScore, int newLevel)
    {
        OKButton.SetActive(true);
        PopBG.SetActive(true);
        PortraitMarius.SetActive(true);
        MainGameLogic.Minigames[0].SetActive(false);

        MariusTrefferTxt.text = mgsessionScore.ToString();
        MariusLevelTxt.text = newLevel.ToString();
        GameStats.setStat("level_11meter", newLevel.ToString());
    }



    public void endSkate(int mgsessionScore, int newLevel, int distancePerLevel)
    {
        OKButton.SetActive(true);
        PopBG.SetActive(true);
        PortraitRahim.SetActive(true);
        MainGameLogic.Minigames[1].SetActive(false);
        // The target of the next level. Example: new level 3, distancePerLevel 500 gives
        // 3*500*0.1 = 150m.
        int nextLevelDistance = Mathf.FloorToInt(newLevel * distancePerLevel * 0.1f);

        // The score is shown in tenths, floored; e.g. a score of 2345 shows as 234m.
        RahimDistanzTxt.text = Mathf.FloorToInt(mgsessionScore * 0.1f) + "m";

        RahimLvlupTxt.text = "Levelaufstieg bei "+nextLevelDistance+"m";
        RahimLevelTxt.text = newLevel.ToString();
        GameStats.setStat("level_skater", newLevel.ToString());
    }

    


	public void closePopupNoConditions()
	{
			fsm.ChangeState(States.Close);
	}

	// Update is called once per frame
	void Update () {
        // Set every frame so the character stays stopped while the popup exists, even if another
        // popup clears the flag; not once closing, as Destroy waits for the end of the frame.
        if (fsm.State != States.Close) {
            MainGameLogic.popupIsOpen = true;
        }
    }




	void Open_Enter()
	{

        LocationsContainer = GameObject.Find("Location").gameObject;

        PortraitMarius.SetActive(false);
        PortraitRahim.SetActive(false);

        // The OK button stays hidden until an end method reveals it together with the result.
        OKButton.SetActive(false);

		fsm.ChangeState(States.Show);
	}
	void Open_Update()
	{

	}
	void Open_Exit()
	{

	}

	void Show_Enter()
	{
        // The background is hidden while the minigame plays; the end methods show it again.
        PopBG.SetActive(false);
        MainGameLogic.SuchtdruckContainer.SetActive(false);
        LocationsContainer.SetActive(false);

        gameType = DataDB["title"];


        // Titles other than these two start no minigame, and Close_Enter then skips the minigame
        // cleanup as well.
        if (gameType == "11 Meter")
        {
            MariusTexteContainer.SetActive(true);
            RahimTexteContainer.SetActive(false);
            MainGameLogic.Minigames[0].SetActive(true);

            MG_11Meter scriptfile = MainGameLogic.Minigames[0].GetComponent<MG_11Meter>();
            scriptfile.startNewSession();


        }

        if (gameType == "Skateboard")
        {
            MariusTexteContainer.SetActive(false);
            RahimTexteContainer.SetActive(true);
            MainGameLogic.Minigames[1].SetActive(true);

            MG_Skater scriptfile = MainGameLogic.Minigames[1].GetComponent<MG_Skater>();
            scriptfile.startNewSession();

        }


    }

    void Show_Update()
	{
        MainGameLogic.popupIsOpen = true;

    }

	void Show_Exit()
	{
	}

	void Close_Enter()
	{

        // gameType was set in Show_Enter, so the effect and cleanup match the minigame that was
        // started.
        if (gameType == "11 Meter")
        {

            PortraitMarius.SetActive(false);
            MainGameLogic.Minigames[0].SetActive(false);
            Actions.effectMarius();

        }
        else if (gameType == "Skateboard")
        {
            PortraitRahim.SetActive(false);
            MainGameLogic.Minigames[1].SetActive(false);
            Actions.effectRahim();

        }

        LocationsContainer.SetActive(true);
        this.MainGameLogic.popupIsOpen = false;
        this.MainGameLogic.SuchtdruckContainer.SetActive(true);
        // Everything hidden in Show_Enter is restored here before the popup destroys itself.
        Destroy(this.gameObject);
	}
}
