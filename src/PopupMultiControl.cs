/*
 * Shows a two-answer dialog for a named character or object and carries out the chosen answer.
 * Init copies the popup data into DataDB, and Start clears the texts and runs the state machine
 * into Show. There the texts come from DataDB, and for several titles they are replaced by lines
 * looked up in Dialogs with the player's name filled in. closeThisPopup maps the pressed button
 * and DataDB["name"] to an Actions, tutorial or game call, then moves to Close, which clears
 * popupIsOpen and destroys the popup.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using DG.Tweening;
using MonsterLove.StateMachine;

public class PopupMultiControl : MonoBehaviour {

     public enum States {
			Open,
			Show,
			Close
			}

    [Header("UI ELEMENTS")]
     // UI Elements
    public Text goNpcName;
    public Text goNpcDescr;
    public Text goTitle;
    public Text goMessage;
    public Button goAnswer1;
    public Button goAnswer2;
    public Button goAnswer3;
    public Button goAnswer4;


    private MainGameLogic MainGameLogic;
	private Dialogs Dialogs;
	private Actions Actions;
	private ActionsTutorial ActionsTutorial;
    private GameStats GameStats;
	private PopupManager PopupManager;





	// State Machine Vars
	public Dictionary<string,string> DataDB = new Dictionary<string,string>();

	/// <summary>
	/// Copies every entry into DataDB, overwriting duplicates. Show_Enter reads name, description,
	/// title, message, answer1 and answer2 and throws KeyNotFoundException if any is missing, so
	/// Init must be called before Start.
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

	/// <summary>
	/// Components are cached in Awake so they are ready before Start and before any button call.
	/// </summary>
	void Awake()
	{
		this.MainGameLogic = GameObject.Find("MainGameLogic").GetComponent<MainGameLogic>();
		this.Dialogs = GameObject.Find("MainGameLogic").GetComponent<Dialogs>();
		this.Actions = GameObject.Find("MainGameLogic").GetComponent<Actions>();
		this.ActionsTutorial = GameObject.Find("MainGameLogic").GetComponent<ActionsTutorial>();
		this.GameStats = GameObject.Find("MainGameLogic").GetComponent<GameStats>();
		this.PopupManager = GameObject.Find("MainGameLogic").GetComponent<PopupManager>();

    }

	// Use this for initialization
	void Start () {
		
		goNpcName.text = "";
		goNpcDescr.text = "";
		goTitle.text = "";
		goMessage.text = "";
		goAnswer1.GetComponentInChildren<Text>().text = "";
		goAnswer2.GetComponentInChildren<Text>().text = "";

		
		
		// kick off state machine
		fsm = StateMachine<States>.Initialize(this);
		fsm.ChangeState(States.Open);
		this.GameStats = GameObject.Find("MainGameLogic").GetComponent<GameStats>();
    }


	/// <summary>
	/// Closes without applying an answer. With fadebg set it also fades out the tutorial
	/// background, and in either case the location hotspots are shown again.
	/// </summary>
	public void closePopupNoConditions(bool fadebg = false)
	{
		if(fadebg) {
			// show the story until hotspots are ready
			ActionsTutorial.fadeOutBg ();
		}
		MainGameLogic.ShowLocationHotspots(true);
		fsm.ChangeState(States.Close);
	}

	/// <summary>
	/// The pressed button is identified by its GameObject name, so the answer buttons must be named
	/// A1 and A2. Any other name, or an NPC with no case below, only closes the popup.
	/// </summary>
	public void closeThisPopup(Button theButton)
	{
		string theResponse = theButton.name;

		string theNPC = DataDB["name"];
		string theTitle = DataDB["title"];

        // answer 1
		if(theResponse == "A1"){
			        // Marius and Rahim appear in more than one popup, so the title decides between
			        // playing and lending.
			        switch(theNPC)
			        {
			            case "Bett":
			                Debug.Log("SCHLAFEN!");
			                Actions.sleepOverNight();
					        break;
			            case "Kicker":
					        Actions.playKicker();
					        break;
			            case "Berater":
					        Actions.visitBerater(1);
					        break;
                        case "Selbst-Test":
                            Actions.visitTest(1);
                            break;
                        case "Kletterpark":
                            Actions.payKletterpark();
                            break;
                        case "Kasse":
                            Actions.kasseKlauen();
                            break;
			            case "Marius":
			            	if (theTitle == "Marius") {
					        	Actions.playMarius ();
				        	} else if (theTitle == "Geld leihen") {
					        	Actions.leihenMarius ();
				        	}
					        break;
			            case "Rahim":
			            	if(theTitle=="Rahim"){
					        	Actions.playRahim();
				        	}else if (theTitle == "Geld leihen") {
						        Actions.leihenRahim();
					        }
					        break;
			            case "Spiel laden":
					        MainGameLogic.LoadGame();
					        break;
			            case "Stromrechnung":
					        Actions.payPowerBill();
					        break;
						case "Hengst":
							Actions.leihenHengst();
							break;
						case "Ereigniskarte":
							// löse ereignis aktion
							Actions.chooseCardOption(1);
                        // show tutorial
						PopupManager.ShowPopup("Tutorial", "tut_ereignisAktion1_a1", Dialogs.General["ok"]);
							break;
						case "Webbrowser":
							// öffne website
							Actions.openWeb(DataDB["description"]);
							break;
						case "welcome":
							// tut gleich loslegen
							ActionsTutorial.tutPage = 0;
							ActionsTutorial.ShowTutorial();
							break;
			        }
		}

		// answer 2
		if(theResponse == "A2"){
			switch(theNPC)
			        {

			            case "Berater":
					        Actions.visitBerater(2);
					        break;

                        case "Selbst-Test":
                            Actions.visitTest(2);
                            break;

			            case "Marius":

					        // With the lending title the second answer repays. From any other
					        // title it instead opens a second popup offering to borrow or repay.
					        if(theTitle=="Geld leihen"){

					        	Actions.zurueckMarius();
				        	}
				        	else
				        	{
								PopupManager.ShowPopupMulti(
				                "Marius",
				                "Freund",
				                "Geld leihen",
				                Dialogs.Marius["leihen"],
				                "Geld leihen",
				                "Zurückzahlen");
				        	}
					        break;

			            case "Rahim":
							        if(theTitle=="Geld leihen"){

							        	Actions.zurueckRahim();
							        }

							        else
							        {
										PopupManager.ShowPopupMulti(
						                "Rahim",
						                "Freund",
						                "Geld leihen",
						                Dialogs.Rahim["leihen"],
						                "Geld leihen",
						                "Zurückzahlen");
							        }
						            break;

						case "Hengst":
								    Actions.payHengst();
								    break;
						case "Ereigniskarte":
							// löse ereignis aktion
							Actions.chooseCardOption(2);
						// show tutorial
						PopupManager.ShowPopup("Tutorial", "tut_ereignisAktion1_a2", Dialogs.General["ok"]);
							break;
						case "welcome":
							// markiere als gesehen.
							GameStats.setStat ("tutorial_main", "1");
							GameStats.setStat ("tutorial_optout", "1");
							ActionsTutorial.fadeOutBg ();
							break;
					}
				}

				// Every path reaches this close, including those that opened another popup, so
				// this popup is destroyed after any button.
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
        goNpcName.text = DataDB["name"];
        goNpcDescr.text = DataDB["description"];

        // For these three titles the title line stays empty, as cleared in Start.
        if (DataDB["title"] != "Tonto" && DataDB["title"] != "Rahim" && DataDB["title"] != "Marius")
        {
            goTitle.text = DataDB["title"];
        }

		// set message
		goMessage.text = DataDB["message"];

		// set answers
		goAnswer1.GetComponentInChildren<Text>().text = DataDB["answer1"];
		goAnswer2.GetComponentInChildren<Text>().text = DataDB["answer2"];

        // Stromrechnung
        if(DataDB["name"] == "Stromrechnung" && GameStats.getStat("schulden_strom") == "0"){
            fsm.ChangeState(States.Close);
            PopupManager.ShowPopup("Tonto", "strom_bezahlt", "Juhu!");
        }

        // DYNAMIC VALUES

        switch (DataDB["title"])
        {
            case "Tonto":
                // For these titles DataDB["message"] is a key into the character's dialog table
                // rather than the text itself, and the looked-up text replaces the raw value set
                // above.
                string messageTxtTonto = Dialogs.Tonto[DataDB["message"]];
                Dialogs.replacePlayerName(ref messageTxtTonto);
                goMessage.text = messageTxtTonto;
                break;

            case "Marius":
                // The mood line is keyed by checkMood's result; e.g. a result of 2 reads
                // Dialogs.Marius["mood2"].
                string messageTxtMarius = Dialogs.Marius["mood" + Actions.checkMood()];
                Dialogs.replacePlayerName(ref messageTxtMarius);
                goMessage.text = messageTxtMarius;
                break;

            case "Rahim":
                string messageTxtRahim = Dialogs.Rahim["mood" + Actions.checkMood()];
                Dialogs.replacePlayerName(ref messageTxtRahim);
                goMessage.text = messageTxtRahim;
                break;

            case "Hengst":
                string messageTxtHengst = Dialogs.Hengst[DataDB["message"]];
                Dialogs.replacePlayerName(ref messageTxtHengst);
                goMessage.text = messageTxtHengst;
                break;

            case "Job":
                string messageTxtJob = Dialogs.Job[DataDB["message"]];
                Dialogs.replacePlayerName(ref messageTxtJob);
                goMessage.text = messageTxtJob;
                break;

            case "Berater":
                if (DataDB["message"] != "test")
                {
                    // beratung
                    int currentVisit = int.Parse(GameStats.getStat("beratungen"));
                    Debug.Log("-----> beratungen: " + currentVisit);
                    string messageTxtBeratung = Dialogs.Berater["visit" + currentVisit];
                    Dialogs.replacePlayerName(ref messageTxtBeratung);
                    goMessage.text = messageTxtBeratung;
                    goAnswer1.GetComponentInChildren<Text>().text = Dialogs.Berater["visit" + currentVisit + "_t1"];
                    goAnswer2.GetComponentInChildren<Text>().text = Dialogs.Berater["visit" + currentVisit + "_t2"];
                }
                else {
                    // selbsttest
                    int currentVisitTest = int.Parse(GameStats.getStat("selbsttestToday"));
                    int totalTests = int.Parse(GameStats.getStat("selbsttests"));

                    Debug.Log("testsToday: " + currentVisitTest);
                    Debug.Log("selbstTests insgesamt: " + totalTests);

					// The key combines the total tests with today's next visit; e.g. 2 tests in
					// total and 0 today gives test2_1.
					string messageTxtSelbsttest = Dialogs.Berater["test" + totalTests + "_" + (currentVisitTest+1)];
					Dialogs.replacePlayerName(ref messageTxtSelbsttest);
                    goMessage.text = messageTxtSelbsttest;
                }
                break;


		}

	}

	void Show_Update()
	{
		// Set again every frame while shown, so another popup closing cannot leave the flag
		// cleared.
		MainGameLogic.popupIsOpen = true;
	}

	void Show_Exit()
	{
	}

	void Close_Enter()
	{
		this.MainGameLogic.popupIsOpen = false;
		Destroy(this.gameObject);
	}
}
