/*
 * Shows a dialog whose title, button text and message come from the dictionary passed to Init. On
 * Start the state machine goes from Open straight to Show. Show_Enter picks the message by title,
 * mostly from Dialogs tables keyed by the message value, and some titles read or update GameStats.
 * closeThisPopup moves to Close, which clears popupIsOpen and destroys the object.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using MonsterLove.StateMachine;

public class PopupControl : MonoBehaviour {
	[Header("UI ELEMENTS")]
	public Text goTitle;
	public Text goMessage;
	public Text goBtn;

	// variables
	private MainGameLogic MainGameLogic;
	private Dialogs Dialogs;
	private GameStats GameStats;

	/// <summary>
	/// Show_Enter reads title and btnText for every popup and message for most titles; the indexer
	/// throws KeyNotFoundException for a missing key.
	/// </summary>
	public Dictionary<string, string> DataDB = new Dictionary<string, string>();


	public enum States
	{
		Open, // zeigt popup-gameobject
		Show, // show content
		Close // dsestroy popup
	};
	private StateMachine<States> fsm; 

	void Awake()
	{
		MainGameLogic = GameObject.Find("MainGameLogic").GetComponent<MainGameLogic>();
		Dialogs = GameObject.Find("MainGameLogic").GetComponent<Dialogs>();
		GameStats = GameObject.Find("MainGameLogic").GetComponent<GameStats>();
	}

	void Start ()
	{
		// Show_Enter runs from here, so Init must be called after instantiation and before the
		// first frame, or DataDB is still empty.
		fsm = StateMachine<States>.Initialize(this);
		fsm.ChangeState(States.Open);
	}

	public bool Init (Dictionary<string, string> newPopupDict)
	{
		goTitle.text = "";
		goMessage.text = "";
		goBtn.text = "";

	    foreach (string key in newPopupDict.Keys)
	    {
	        // Copies key by key, so a repeated key overwrites the stored value and other keys are
	        // kept.
	        DataDB[key] = newPopupDict[key];
	    }

        return true;
	}

	public void closeThisPopup()
	{	
		fsm.ChangeState(States.Close);
	}

	//___OPEN
	void Open_Enter()
	{
		fsm.ChangeState(States.Show);	
	}

	void Open_Update()
	{
	}

	void Open_Exit()
	{
	}


	//___SHOW
	
	void Show_Enter()
	{
		// Tonto popups keep the empty title set by Init.
		if (DataDB["title"] != "Tonto")
		{
			goTitle.text = DataDB["title"];
		}
		goBtn.text = DataDB["btnText"];

		switch (DataDB["title"])
		{
			case "Hengst":
				goMessage.text = Dialogs.Hengst[DataDB["message"]];
			break;

			case "Barkeeper":
				string mBarkeeperType = DataDB["message"];

				// barkeeperTalk selects the numbered line: with a count of 3 the key is the
				// message plus "3", and the count becomes 4. Above 9 the key uses 9, and the
				// stored count becomes 10.
				string mBarkeeperNum = GameStats.getStat("barkeeperTalk");
				int mBarkeeperNumInt = int.Parse(mBarkeeperNum);
				
				if (GameStats.getStat("barkeeperPoker") == "0")
				{
					if (mBarkeeperNumInt > 9) {
						mBarkeeperNumInt = 9;
						mBarkeeperNum = "9";
					}
					mBarkeeperType = mBarkeeperType + mBarkeeperNum;
					mBarkeeperNumInt++;
					GameStats.setStat("barkeeperTalk", mBarkeeperNumInt.ToString());
				}
				else
				{
					// Once barkeeperPoker is anything but "0", the poker line is shown and the
					// counter stays put.
					mBarkeeperType = "poker";
				}
				
				goMessage.text = "Barkeeper:\n\n" + Dialogs.Barkeeper[mBarkeeperType];
				
			break;

			case "Tonto":
				if (DataDB["message"] == "pc_tot")
				{
					// Without schulden_strom at "1", the popup closes and the Tonto PC opens
					// instead; the return skips the Recherche check and ShowMainButtons.
					if (GameStats.getStat("schulden_strom") == "1")
					{
						goMessage.text = Dialogs.Tonto[DataDB["message"]];
					}
					else
					{
						Debug.Log("OPEN PC!");
						fsm.ChangeState(States.Close);
						MainGameLogic.OpenTontoPC();
						return;
					}
				}
				else
				{
					goMessage.text = Dialogs.Tonto[DataDB["message"]];
				}
				
			break;
			case "Supermarkt":
				goMessage.text = Dialogs.Map[DataDB["message"]];
			break;
			
			case "Beratung":
				goMessage.text = Dialogs.Map[DataDB["message"]];
			break;

			case "Job":
				goMessage.text = DataDB["message"];
			break;

			case "Diebstahl":
				goMessage.text = Dialogs.Job[DataDB["message"]];
			break;

			case "Razzia":
				goMessage.text = Dialogs.Barkeeper[DataDB["message"]];
			break;

			case "Casino":
				goMessage.text = Dialogs.Map[DataDB["message"]];
			break;

			case "Berater":
				goMessage.text = DataDB["message"];
			break;

			case "Marius":
				if (DataDB["message"] == "helfen")
				{
					string messageTxt = "";
					int currentBlog = int.Parse(GameStats.getStat("blog"));
					int missionStatus = int.Parse(GameStats.getStat("mariusMissionStarted"));
					// Statuses 1 and 2 add the blog number to the key (helfen2 for blog 2), status
					// 3 uses helfen_end, and any other status looks up nothing, leaving messageTxt
					// empty.
					if (missionStatus >= 1 && missionStatus <=2)
					{
						messageTxt = Dialogs.Marius[DataDB["message"]+currentBlog];
					}
					else if (missionStatus == 3)
					{
						messageTxt = Dialogs.Marius[DataDB["message"]+"_end"];
					}
					Dialogs.replacePlayerName(ref messageTxt);
					goMessage.text = messageTxt;
				}
				else
				{
					goMessage.text = Dialogs.Marius[DataDB["message"]];
				}
			break;

			case "MariusHelfen":
				goMessage.text = Dialogs.Marius[DataDB["message"]];
			break;

			case "Windose":
				goMessage.text = Dialogs.Tonto["system_settings"];
			break;

			case "Rahim":
				goMessage.text = Dialogs.Rahim[DataDB["message"]];
			break;

			case "Blog":
				goMessage.text = DataDB["message"];
			break;

			case "Streetfight":
				goMessage.text = Dialogs.Gamble[DataDB["message"]];
			break;

			case "Tutorial":
				goMessage.text = Dialogs.Tutorial[DataDB["message"]];
			break;

			
		}

		// Titles containing Recherche show the raw title and message, overriding whatever the
		// switch set.
		if (DataDB["title"].Contains("Recherche"))
			{
				goTitle.text = DataDB["title"];
				goMessage.text = DataDB["message"];
			}
		MainGameLogic.ShowMainButtons(false);
	}

	void Show_Update()
	{
		MainGameLogic.popupIsOpen = true;
	}

	void Show_Exit()
	{
	}


	// CLOSE
	void Close_Enter()
	{
		// Recherche popups switch the TontoPC object back to its blog view on closing, so that
		// object must exist in the scene.
		if (DataDB["title"].Contains("Recherche"))
		{
			GameObject tontoPC = GameObject.Find("TontoPC");
			PopupTontoPC popupTontoPC = tontoPC.GetComponent<PopupTontoPC>();
			popupTontoPC.changeToBlog();
		}

		MainGameLogic.popupIsOpen = false;
		Destroy(this.gameObject);
	}
}
