/*
 * Shows one tutorial message with an angel or devil portrait and chains tutorial steps. The button
 * handlers nextPage and closeThisPopup both end in Close. There checkResponse may show the next
 * stage of the park, job or gambling tutorial and advance its stat from "1" to "2". popupIsOpen
 * stays set while the popup lives and is cleared only when no follow-up stage was started.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using DG.Tweening;
using MonsterLove.StateMachine;

public class PopupTutorialControl : MonoBehaviour {

     public enum States {
			Open,
			Show,
			Close
			}

    [Header("UI ELEMENTS")]
     // UI Elements
    public GameObject theCall;
    public Text goTitle;
    public Text goMessage;
	public Text goBtn;
	public GameObject portraitEngel;
	public GameObject portraitTeufel;

    private MainGameLogic MainGameLogic;
	private Dialogs Dialogs;
    private GameStats GameStats;
	private ActionsTutorial ActionsTutorial;

    // State Machine Vars
	public Dictionary<string,string> DataDB = new Dictionary<string,string>();
	StateMachine <States> fsm;

	void Awake()
	{
		this.MainGameLogic = GameObject.Find("MainGameLogic").GetComponent<MainGameLogic>();
		this.Dialogs = GameObject.Find("MainGameLogic").GetComponent<Dialogs>();
		this.GameStats = GameObject.Find("MainGameLogic").GetComponent<GameStats>();
		this.ActionsTutorial = GameObject.Find("MainGameLogic").GetComponent<ActionsTutorial>();
    }

	// Use this for initialization
	void Start () {

		goTitle.text = "";
		goMessage.text = "";
		goBtn.text = "";

		
		// kick off state machine
		fsm = StateMachine<States>.Initialize(this);
		fsm.ChangeState(States.Open);
    }



	// Update is called once per frame
	void Update () {
		// stop walking char; not once closing, as Destroy waits for the end of the frame
		if (fsm.State != States.Close) {
			MainGameLogic.popupIsOpen = true;
		}
	}


	/// <summary>
	/// Copies every entry into DataDB. title, message, btnText and engelTeufel must be present for
	/// Show_Enter and Close_Enter.
	/// </summary>
	public bool Init(Dictionary<string,string> newPopupDict)
	{
        foreach (string key in newPopupDict.Keys)
        {
			DataDB[key] = newPopupDict[key];
		}
		return true;

	}




	/// <summary>
	/// Only the welcome and xtratut titles advance ActionsTutorial. Every title closes the popup,
	/// which then also runs checkResponse.
	/// </summary>
	public void nextPage(){
		if (DataDB ["title"] == "welcome") {
			GameObject.Find("MainGameLogic").GetComponent<ActionsTutorial>().TutNextPage();
		} else if(DataDB["title"] == "xtratut") {
			GameObject.Find("MainGameLogic").GetComponent<ActionsTutorial>().CheckTutorial();
		}

		closeThisPopup ();
	}



	public void closeThisPopup()
	{
		fsm.ChangeState(States.Close);
	}

	// analyzes the tutpark popup
	// and proceeds with the tutorial
	public bool checkResponse(string tutTitle) {

		// Each stage fires only while its stat is "1" and then sets it to "2", so each follow-up
		// shows once. At most one stage fires per call, because each one returns.
		if (GameStats.getStat ("tutorial_park") == "1" && tutTitle == "tutpark1") {
			ActionsTutorial.showTut("park2");
			GameStats.setStat ("tutorial_park", "2");
			return true;
		}

		if (GameStats.getStat ("tutorial_job") == "1" && tutTitle == "tutjob1") {
			ActionsTutorial.showTut("job2");
			GameStats.setStat ("tutorial_job", "2");
			return true;
		}

		if (GameStats.getStat ("tutorial_warnGambling") == "1" && tutTitle == "xtratut") {
			ActionsTutorial.showTut("gamble2");
			GameStats.setStat ("tutorial_warnGambling", "2");
			return true;
		}

		return false;
	}







	void Open_Enter()
	{
        // change to show immediately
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
		// set message
		goMessage.text = DataDB["message"];
		goBtn.text = DataDB["btnText"];

		// Only "0" selects the angel; any other value shows the devil.
		if (DataDB ["engelTeufel"] == "0") {
			portraitEngel.SetActive(true);
			portraitTeufel.SetActive(false);
		} else {
			portraitEngel.SetActive(false);
			portraitTeufel.SetActive(true);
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
		// When checkResponse started a follow-up stage, popupIsOpen is left set so the character
		// stays stopped across the hand-over.
		if (!checkResponse (DataDB ["title"])) {
			this.MainGameLogic.popupIsOpen = false;
		}

		Destroy(this.gameObject);
	}
}
