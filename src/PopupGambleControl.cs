/*
 * Sets up and runs the stake dialog for one gambling game. Init turns the game name into a
 * GambleType, and after Start the state machine goes from Open to Show. Show_Enter sets the name,
 * description and slider limits from that game's min and max stats and the current money.
 * closeThisPopup places the bet through Actions.gamble, or for streetfight through PopupManager's
 * fight animation, then closes. closePopupNoConditions closes without betting.
 */
using UnityEngine;
using UnityEngine.UI;
using MonsterLove.StateMachine;

public class PopupGambleControl : MonoBehaviour {
	[Header("UI ELEMENTS")]
	public Text goGambleName;
	public Text goGambleDescr;

	public Slider EinsatzSlider;
	public Button SpielenButton;

	// variables
	private MainGameLogic MainGameLogic;
	private Dialogs Dialogs;
	private GameStats GameStats;
	private Actions Actions;
	private PopupManager PopupManager;

	public enum GambleType
	{
	    automat,
		online,
		poker,
		blackjack,
		roulette,
		streetfight
	};

	public GambleType gambleType;
	/// <summary>
	/// Keeps the exact string from Init, which closeThisPopup passes to Actions.gamble and compares
	/// with "streetfight".
	/// </summary>
	private string gambleTypeString;
	public enum States
	{
		Open, // zeigt popup-gameobject
		Show, // show content
		Close // dsestroy popup
	};
	private StateMachine<States> fsm; 

	void Awake()
	{
		GameObject MainGameLogicGO = GameObject.Find("MainGameLogic");

		MainGameLogic = MainGameLogicGO.GetComponent<MainGameLogic>();
		Dialogs = MainGameLogicGO.GetComponent<Dialogs>();
		GameStats = MainGameLogicGO.GetComponent<GameStats>();
		Actions = MainGameLogicGO.GetComponent<Actions>();
		PopupManager = MainGameLogicGO.GetComponent<PopupManager>();
	}

	public bool Init (string newgambleTypeString)
	{
		gambleTypeString = newgambleTypeString;
		// Enum.Parse is case-sensitive here and throws ArgumentException for a name outside the
		// six GambleType values.
		gambleType = (GambleType)System.Enum.Parse(typeof(GambleType), newgambleTypeString);
        return true;
	}

	void Start ()
	{
		fsm = StateMachine<States>.Initialize(this);
		fsm.ChangeState(States.Open);
	}

	public void closePopupNoConditions()
	{
		// The flag is cleared here because Close_Enter only destroys the object.
		MainGameLogic.popupIsOpen = false;
		fsm.ChangeState(States.Close);
	}

	public void closeThisPopup()
	{	
		if (gambleTypeString != "streetfight")
		{
			// Every game except streetfight is settled at once, with the slider value truncated to
			// int.
			Actions.gamble(gambleTypeString, (int)EinsatzSlider.value);
		}
		else
		{
			// Money is read again at closing time instead of relying on the limits set in
			// Show_Enter.
			int geld = int.Parse(GameStats.getStat("geld"));
			int minStreetfight = int.Parse(GameStats.getStat("minStreetfight"));
			// Money equal to the minimum is enough, as the slider and Actions.gamble accept it.
			if (geld >= minStreetfight)
			{
				// The fight and its settling run in the animation popup opened here, and this
				// dialog closes right after.
				PopupManager.ShowAnimation("streetfight", true, (int)EinsatzSlider.value);
			}
			else
			{
				// With too little money a Tonto notice replaces the fight, and no stake is taken.
				PopupManager.ShowPopup("Tonto","spiel_teuer","Meh.");
			}
		}
		
		// Every branch reaches this, so the dialog closes after the button whether or not a bet
		// was placed.
		fsm.ChangeState(States.Close);
	}

	//___OPEN
	void Open_Enter()
	{
		Debug.Log("OPEN popup GAMBLE /enter");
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
		Debug.Log("SHOW popup GAMBLE /enter");
		string gt = gambleType.ToString();
		int geld = int.Parse(GameStats.getStat("geld"));

		goGambleDescr.text = Dialogs.Gamble[gt];

		switch (gt)
		{
			case "automat":
				goGambleName.text = "Geldspiel-Automat";
				// Every case follows one rule. The min stat is the lowest stake, and the top is
				// the smaller of money and the max stat. Money below the min locks the slider at
				// 0. For minPoker 10 and maxPoker 100, money 50 gives 10 to 50, money 500 gives 10
				// to 100, and money 5 gives 0 to 0.
				EinsatzSlider.minValue = int.Parse(GameStats.getStat("minAutomat"));
				if (geld < int.Parse(GameStats.getStat("minAutomat")))
				{
					EinsatzSlider.minValue = 0;
					EinsatzSlider.maxValue = 0;
				}
				else if (geld > int.Parse(GameStats.getStat("maxAutomat")))
				{
					EinsatzSlider.maxValue = int.Parse(GameStats.getStat("maxAutomat"));
				}
				else
				{
					EinsatzSlider.maxValue = geld;
				}
				break;

			case "poker":
				goGambleName.text = "Hinterzimmer-Poker";
				EinsatzSlider.minValue = int.Parse(GameStats.getStat("minPoker"));
				if (geld < int.Parse(GameStats.getStat("minPoker")))
				{
					EinsatzSlider.minValue = 0;
					EinsatzSlider.maxValue = 0;
				}
				else if (geld > int.Parse(GameStats.getStat("maxPoker")))
				{
					EinsatzSlider.maxValue = int.Parse(GameStats.getStat("maxPoker"));
				}
				else
				{
					EinsatzSlider.maxValue = geld;
				}
				break;

			case "online":
				goGambleName.text = "Online-Poker";
				EinsatzSlider.minValue = int.Parse(GameStats.getStat("minOnline"));
				if (geld < int.Parse(GameStats.getStat("minOnline")))
				{
					EinsatzSlider.minValue = 0;
					EinsatzSlider.maxValue = 0;
				}
				else if (geld > int.Parse(GameStats.getStat("maxOnline")))
				{
					EinsatzSlider.maxValue = int.Parse(GameStats.getStat("maxOnline"));
				}
				else
				{
					EinsatzSlider.maxValue = geld;
				}
				break;

			case "blackjack":
				goGambleName.text = "Black Jack-Tisch";
				EinsatzSlider.minValue = int.Parse(GameStats.getStat("minBlackjack"));
				if (geld < int.Parse(GameStats.getStat("minBlackjack")))
				{
					EinsatzSlider.minValue = 0;
					EinsatzSlider.maxValue = 0;
				}
				else if (geld > int.Parse(GameStats.getStat("maxBlackjack")))
				{
					EinsatzSlider.maxValue = int.Parse(GameStats.getStat("maxBlackjack"));
				}
				else
				{
					EinsatzSlider.maxValue = geld;
				}
				break;

			case "roulette":
				goGambleName.text = "Roulette-Tisch";
				EinsatzSlider.minValue = int.Parse(GameStats.getStat("minRoulette"));
				if (geld < int.Parse(GameStats.getStat("minRoulette")))
				{
					EinsatzSlider.minValue = 0;
					EinsatzSlider.maxValue = 0;
				}
				else if (geld > int.Parse(GameStats.getStat("maxRoulette")))
				{
					EinsatzSlider.maxValue = int.Parse(GameStats.getStat("maxRoulette"));
				}
				else
				{
					EinsatzSlider.maxValue = geld;
				}
				break;

			case "streetfight":
				Debug.Log("STREETFIGHT   ---- ---->    GO!");
				goGambleName.text = "Streetfight";
				EinsatzSlider.minValue = int.Parse(GameStats.getStat("minStreetfight"));
				// Setting the maximum before the checks changes nothing in the end, because every
				// branch below sets it again.
				EinsatzSlider.maxValue = int.Parse(GameStats.getStat("maxStreetfight"));
				
				if (geld < int.Parse(GameStats.getStat("minStreetfight")))
				{
					EinsatzSlider.minValue = 0;
					EinsatzSlider.maxValue = 0;
				}
				else if (geld > int.Parse(GameStats.getStat("maxStreetfight")))
				{
					EinsatzSlider.maxValue = int.Parse(GameStats.getStat("maxStreetfight"));
				}
				else
				{
					EinsatzSlider.maxValue = geld;
				}
				break;

			default:
				break;
		}
	}

	void Show_Update()
	{
		// Keeps popupIsOpen raised for as long as the dialog is in Show.
		MainGameLogic.popupIsOpen = true;
	}

	void Show_Exit()
	{
	}


	// CLOSE
	void Close_Enter()
	{
		// Leaves popupIsOpen as it is; in this class only closePopupNoConditions clears it.
		Destroy(this.gameObject);
	}

	void Close_Update()
	{

	}

	void Close_Exit()
	{

	}
}
