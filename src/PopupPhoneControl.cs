/*
 * Shows an incoming call: first a phone button, then, once pickUpPhone runs, the call with a
 * portrait, title, message and button text from DataDB and an action played through Splayer.
 * Closing runs the state machine's Close, which may start the GameEnd object's next step according
 * to DataDB["param"], then clears popupIsOpen and destroys the popup.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using DG.Tweening;
using MonsterLove.StateMachine;

public class PopupPhoneControl : MonoBehaviour {

     public enum States {
			Open,
			Show,
			Close
			}

    [Header("UI ELEMENTS")]
     // UI Elements
    public Button PhoneButton;
    public GameObject theCall;
    public Text goTitle;
    public Text goMessage;
	public Text goBtn;
	public Image portraitImage;

	public Sprite[] Portraits;

    private MainGameLogic MainGameLogic;
	private Dialogs Dialogs;
    private GameStats GameStats;
	private Splayer Splayer;

	private bool isJenny;
	private bool isMarius;
	private bool isHengst;

	// State Machine Vars
	public Dictionary<string,string> DataDB = new Dictionary<string,string>();

	/// <summary>
	/// Copies every entry into DataDB. title, message, btnText and param are read later and must be
	/// present.
	/// </summary>
	public bool Init(Dictionary<string,string> newPopupDict)
	{
        foreach (string key in newPopupDict.Keys)
        {
			DataDB[key] = newPopupDict[key];
		}
		return true;

	}

	StateMachine <States> fsm;

	void Awake()
	{
		this.MainGameLogic = GameObject.Find("MainGameLogic").GetComponent<MainGameLogic>();
		this.Dialogs = GameObject.Find("MainGameLogic").GetComponent<Dialogs>();
		this.GameStats = GameObject.Find("MainGameLogic").GetComponent<GameStats>();
		this.Splayer = GameObject.Find("MainGameLogic").GetComponent<Splayer>();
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
		

	public void pickUpPhone() {
		PhoneButton.gameObject.SetActive (false);
		theCall.SetActive (true);

		// Hengst and Jenny each pass their own index to PlayAction; Marius and any other title
		// play nothing.
		if (DataDB ["title"] == "Hengst") {
			Splayer.PlayAction (14);
		} else if (DataDB ["title"] == "Jenny") {
			Splayer.PlayAction (13);
		} else if (DataDB ["title"] == "Marius") {
		}

	}

	public void closeThisPopup()
	{
		fsm.ChangeState(States.Close);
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
		isJenny = false;
		isMarius = false;
		isHengst = false;

		// The portrait is chosen by title from Portraits, which needs at least three sprites. Any
		// other title keeps the Image's current sprite.
		if (DataDB ["title"] == "Hengst") {
			isHengst = true;
			portraitImage.sprite = Portraits [0];
		} else if (DataDB ["title"] == "Jenny") {
			isJenny = true;
			portraitImage.sprite = Portraits [1];
		} else if (DataDB ["title"] == "Marius") {
			isMarius = true;
			portraitImage.sprite = Portraits [2];
		}



		// set title name
		goTitle.text = DataDB["title"];
		// set message
		goMessage.text = DataDB["message"];
		goBtn.text = DataDB["btnText"];
	}

	void Show_Update()
	{
	// stop walking char
		MainGameLogic.popupIsOpen = true;
	}

	void Show_Exit()
	{
	}

	void Close_Enter()
	{

		// The two param values trigger different GameEnd steps on the object named 3-GameEnd; any
		// other value only closes the popup.
		if(DataDB["param"] == "go_jenny"){ 
			GameObject.Find("3-GameEnd").GetComponent<GameEnd> ().callHengstOrMarius ();
		}


		if(DataDB["param"] == "go_hengst"){ 
			GameObject.Find("3-GameEnd").GetComponent<GameEnd> ().resetScreen ();
		}
			
		this.MainGameLogic.popupIsOpen = false;
		Destroy(this.gameObject);
	}
}
