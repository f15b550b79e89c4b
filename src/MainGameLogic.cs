/*
 * Runs a day-based game on one MonoBehaviour. A MonsterLove state machine switches between intro,
 * menu, play and end screens, and once play is running and the start tutorial is done, Update
 * advances an in-game clock by one minute every tickInterval seconds. Game state lives as strings
 * in the GameStats component, so each method parses what it needs, changes it and writes it back.
 * TimeTick is the hub: it rolls the clock, raises craving ("suchtdruck") by its per-tick rate,
 * handles sleep and the day-11 ending, and refreshes the meter. Start must run first, since it
 * caches the sibling components and hotspots that nearly every method uses.
 */
using UnityEngine;
using UnityEngine.UI;
using MonsterLove.StateMachine;
using System.Globalization;

public class MainGameLogic : MonoBehaviour
{

	/// <summary>
	/// The state machine set up in Start calls methods named after these values with _Enter,
	/// _Update and _Exit suffixes, such as Play_Enter, so renaming a value without its methods
	/// disconnects them.
	/// </summary>
	public enum States
	{
		Intro,
		Menu,
		Play,
		Reset,
		Win,
		Lose
	}

	[Header("System Setup")]
	public bool showDebugInfo = true;

	[Header("MAIN MENU ITEMS")]
	public Button[] MenuButtons;
	public GameObject Glitter;
	public GameObject PlayerNameInput;
	public InputField PName;

	[Header("MAIN GAME STATE OBJECTS")]
	public GameObject[] GameStateObjects;

	[Header("Main Game Objects")]
	public GameObject Intro;
	public GameObject Map;
	public GameObject MainLocations;
	public GameObject GameEnd;
	public GameObject ETImage;
	public GameObject BlingPrefab;
	public GameObject TontoChar;
	/// <summary>
	/// CheckMapUnlocks hides entries 4, 5 and 6 until the days set in mapCasinoDay, mapGasseDay and
	/// mapBeraterDay.
	/// </summary>
	public GameObject[] MapLocations;
	/// <summary>
	/// GotoLocation activates one entry by index, and SwitchDaytime swaps the sprite on the child
	/// named BG of entries 0, 3 and 5, so those three need that child with a SpriteRenderer.
	/// </summary>
	public GameObject[] Locations;
	public GameObject[] Minigames;
	public GameObject[] JobMinigames;

	[Header("Unlock map location on day")]
	public int mapBeraterDay = 1;
	public int mapCasinoDay = 1;
	public int mapGasseDay = 1;

	[Header("Unlockable Objects")]
	public GameObject[] KarriereButtons;
	public GameObject PokerButton;
	public GameObject HengstButton;
	public GameObject BeraterButton;
	public GameObject TestButton;
	public GameObject KarrierePlan;
	public GameObject BeraterPC;
	public GameObject TontoPC;
	public GameObject MariusMissionButton;

	[Header("MAIN INPUTS")]
	public GameObject MapButton;
	public GameObject OptionsButton;
	public bool TouchScroll;

	[Header("GUI")]
	public Image guiBG;
	public Sprite guiWithCard;
	public Sprite guiNoCard;
	public Button cardButton;
	public Text guiTag;
	public Text guiZeit;
	public Text guiGeld;
	public Text SuchtdruckValue;
	public Text SuchtPlusValue;
	public GameObject TutorialAusblender;
	public GameObject TimeDisplay;

	[Header("Sucht-O-Meter")]
	public GameObject SuchtdruckContainer;
	public Transform SuchtdruckMask;
	public GameObject SuchtdruckSteam;
	public ParticleSystem SuchtdruckPartikel;
	public GameObject DruckOverlay;
	/// <summary>
	/// Scales the per-tick rate before it is added each minute, so a rate of 0.2 adds 0.18 craving
	/// per tick.
	/// </summary>
	public float sdptFactor = 0.9f;

	[Header("Options")]
	public GameObject OptionsMenu;
	public GameObject MainMenuOptions;

	[Header("CONDITIONAL BUTTONS")]
	public GameObject btnMarius;
	public GameObject btnRahim;

	[Header("VARS")]
	public bool gameIsRunning = false;
	public bool startTutorialDone = false;
	/// <summary>
	/// While this is true, Update hides the hotspots and main buttons and TimeTick ignores normal
	/// ticks, so any code that opens an overlay must clear it again on close.
	/// </summary>
	public bool popupIsOpen = false;
	/// <summary>
	/// These cache the clock stats and are refreshed by TimeTick, GotoLocation and checkMapHotspot;
	/// CheckMapUnlocks reads t_days, so it sees the day from the last TimeTick.
	/// </summary>
	private int t_minutes;
	private int t_hours;
	private int t_days;

	/// <summary>
	/// Real seconds per in-game minute; nextTick holds the Time.time at which Update fires the next
	/// TimeTick.
	/// </summary>
	public float tickInterval;
	private float nextTick;

	[Header("SPRITES")]
	public Sprite wohnungTagOhneStrom;
	public Sprite wohnungTagMitStrom;
	public Sprite wohnungNachtOhneStrom;
	public Sprite wohnungNachtMitStrom;
	public Sprite parkTagFreunde;
	public Sprite parkTagOhneFreunde;
	public Sprite parkNacht;
	public Sprite gasseTag;
	public Sprite gasseNacht;

	/// <summary>
	/// Set on every ShowMainButtons call and read through shouldMoveBG.
	/// </summary>
	private bool moveLocationBG = false;
	/// <summary>
	/// Hotspot-tagged objects collected once in Start; ShowLocationHotspots toggles only these.
	/// </summary>
	private GameObject[] btns;
	Dialogs Dialogs;
	GameStats GameStats;
	PopupManager PopupManager;
	Actions Actions;
	ActionsPhone ActionsPhone;
	ActionsTutorial ActionsTutorial;
	ParticleSystem Steam;
	Karriereplan kPlan;
	Splayer Splayer;

	StateMachine<States> fsm;

	// /////////////////////////////////////////////

	void Start()
	{
		UnityEngine.Analytics.Analytics.enabled = true;
		// With vSync off, Unity honours targetFrameRate, which caps the frame rate at 60.
		QualitySettings.vSyncCount = 0;
		Application.targetFrameRate = 60;

		// FindGameObjectsWithTag returns only active objects, so every location is switched on
		// briefly to collect its hotspots and then switched off again.
		foreach (GameObject l in Locations) {
			l.SetActive (true);
		}

		btns = GameObject.FindGameObjectsWithTag("Hotspot");
		Debug.Log(btns.Length + " buttons found");

		foreach (GameObject l in Locations) {
			l.SetActive (false);
		}

		GameStats = GetComponent<GameStats>();
		Dialogs = GetComponent<Dialogs>();
		Actions = GetComponent<Actions>();
		ActionsPhone = GetComponent<ActionsPhone>();
		ActionsTutorial = GetComponent<ActionsTutorial>();
		PopupManager = GetComponent<PopupManager>();
		Steam = SuchtdruckSteam.GetComponent<ParticleSystem>();
		kPlan = KarrierePlan.GetComponent<Karriereplan>();
		Splayer = GetComponent<Splayer>();

		// Initialize comes after the component lookups because entering Intro at once calls
		// Splayer.
		fsm = StateMachine<States>.Initialize(this);

		ShowIntro();

	}

	// /////////////////////////////////////////////

	void Update()
	{
		// The first menu button serves as the marker for the current enabled state, so the buttons
		// and glitter flip only on the frame when popupIsOpen changes.
		if (popupIsOpen && MenuButtons[0].interactable) {
			foreach (Button item in MenuButtons) {
				item.interactable = false;
				Glitter.SetActive (false);
			}
		} else if (!popupIsOpen && !MenuButtons[0].interactable) {
			foreach (Button item in MenuButtons) {
				item.interactable = true;
				Glitter.SetActive (true);
			}

		}

		if(GameStats.getStat("durchgespielt") == "1"){
			// A finished run disables the second menu button, and this is re-evaluated every
			// frame.
			MenuButtons [1].interactable = false;
		} else {
			MenuButtons [1].interactable = true;
		}

		// check main setup tutorial
		if (GameStats.getStat ("tutorial_main") == "1") {
			// The start tutorial counts as done once tutorial_main is 1; until then, a running
			// game has popupIsOpen forced on every frame, which freezes the clock and hides the
			// hotspots.
			startTutorialDone = true;
		} else if(gameIsRunning){
			popupIsOpen = true;
		}

		if(gameIsRunning && startTutorialDone){
			// Timeticks - every tickInterval seconds, 1 minute is passing
			if (Time.time >= nextTick){
				// The next tick is scheduled from the current time, not from the old deadline, so
				// a slow frame delays later ticks instead of firing several at once.
				nextTick = Time.time + tickInterval;
				TimeTick ();
			}

			guiGeld.text = "€ " + GameStats.GameStatDB["geld"];
			Actions.checkMood ();
		}

		if (popupIsOpen) {
			ShowLocationHotspots (false);
			ShowMainButtons (false);
			btnMarius.SetActive (false);
			btnRahim.SetActive (false);
			MariusMissionButton.SetActive (false);
		} else {
			ShowLocationHotspots (true);
			ShowMainButtons (true);
			// While no popup is open, this runs every frame and keeps the backgrounds and the two
			// conditional buttons matched to the hour.
			checkDayTime (int.Parse (GameStats.getStat ("t_hour")));
		}
	}




	// ========== GAME FUNCTIONS

	public void TimeTick(int ticks = 1, bool riseLevel = true, bool noDeath = false, bool minigameTick = false){

		// Logging is switched on or off on every call, following showDebugInfo.
		Debug.unityLogger.logEnabled = showDebugInfo;

		// A minigame can pass minigameTick to advance time even while a popup is open.
		if (!popupIsOpen || minigameTick) {

			if (ticks > 1) {
				TimeDisplay.GetComponent<TimeText> ().doScrambleFor (1);
			}
				
			// nightsleep lets the night branch run at most once per call and marks the remaining
			// steps as night steps.
			bool nightsleep = false;

			for (int i = 1; i <= ticks; i++) {

				// The clock is reread on every step because each iteration writes it back at its
				// end.
				t_hours = int.Parse (GameStats.getStat ("t_hour"));
				t_minutes = int.Parse (GameStats.getStat ("t_minute"));
				t_days = int.Parse (GameStats.getStat ("t_day"));

				//Zeitrechnung
				int minInt = t_minutes + 1;
				int hrInt = t_hours;
				int dayInt = t_days;

				// Minute 59 rolls over to 0 and the hour goes up by one. Hours are not wrapped, so
				// 23:59 becomes hour 24, which the sleep test below catches.
				if (minInt >= 60) {
					minInt = 0;
					hrInt = t_hours + 1;
				}

				bool shouldSleep = false;

				// Hour 24, or any hour from 0 to 6, calls for sleep; the branch below skips it for
				// minigame ticks.
				if (hrInt > 23 || hrInt < 7) {
					shouldSleep = true;
					Debug.Log ("- - - > shouldSleep / hrInt: " + hrInt);
				}

				if(shouldSleep && !nightsleep && !minigameTick){
					Debug.Log ("== == == SLEEP OVER NIGHT == == == ");

					// Sleep moves to the next day at 07:00, so a night that starts on day 10
					// reaches day 11.
					dayInt++;
					hrInt = 7;

					// Day 11 ends the game. It is a win if craving is below 75 or the per-tick
					// rate is below 0.5, and a loss otherwise. The tick ends there, so nothing of
					// the next day runs behind the end screen.
					if (dayInt == 11) {
						
						float sdTemp = float.Parse (GameStats.getStat ("suchtdruck"), CultureInfo.InvariantCulture);
						float sdptTemp = float.Parse (GameStats.getStat ("suchtdruckProTick"), CultureInfo.InvariantCulture);
						if (sdTemp < 75f || sdptTemp < 0.5f) {
							WinGame ();
						} else {
							LoseGame ();
						}
						return;
					}

					// The daily allowances are restored for the new day.
					GameStats.setStat ("beratungToday", "1");
					GameStats.setStat ("selbsttestToday", "2");
					GameStats.setStat ("mariusActionToday", "1");
					GameStats.setStat ("rahimActionToday", "1");
					GameStats.setStat ("jobToday", "1");

					// For the rest of this call, craving rises each minute and can't end the game,
					// even when the caller passed riseLevel false.
					riseLevel = true;
					noDeath = true;
					// GotoLocation sends the player home and also clears popupIsOpen.
					GotoLocation (0);

					if (int.Parse (GameStats.getStat ("mariusMissionStarted")) < 3) {
						GameStats.setStat ("allowBlogToday", "1");
					}

					// 7 hours of sleep

					ticks += 420;

					// Because ticks grew by 420 and the loop bound is rechecked on each pass, the
					// loop runs 420 more one-minute steps from 07:00, and craving rises through
					// the night; NextMorning later sets the clock back to 07:00.
					nightsleep = true;
				}

				// The backgrounds are left unchanged during the night steps.
				if(!nightsleep){
					checkDayTime (hrInt);
				}

				guiTag.text = "Tag " + dayInt;

				// ... Saving the new clock status
				string minStr = minInt.ToString ();
				string hrStr = hrInt.ToString ();
				string dayStr = dayInt.ToString ();
				GameStats.setStat ("t_minute", minStr);
				GameStats.setStat ("t_hour", hrStr);
				GameStats.setStat ("t_day", dayStr);

				//... Suchtdruck Zunahme
				float sd = 0f;
				if (riseLevel) {

					float oldSd = float.Parse (GameStats.getStat ("suchtdruck"), CultureInfo.InvariantCulture);
					float proTickSd = float.Parse (GameStats.getStat ("suchtdruckProTick"), CultureInfo.InvariantCulture);

					// With craving at 50 and a rate of 0.2, this gives 50 + 0.2 * 0.9 = 50.18.
					sd = oldSd + (proTickSd * sdptFactor);

					// ... Druckoverlay

					if (sd > 75) {
						DruckOverlay.SetActive(true);
					} else {
						DruckOverlay.SetActive(false);
					}

					if (sd > 100) {
						// Only a single-minute tick with noDeath false can end the game here;
						// longer advances and the night steps clamp craving to 90 instead.
						if (!noDeath && ticks == 1) {
							LoseGame ();
						} else {
							sd = 90f;
						}
					}
					// A negative rate can't push craving below 0.
					if (sd < 0) {
						sd = 0f;
					}

					ActionsTutorial.CheckTutorial ();

				} else {
					// Without riseLevel, the stored craving is written back unchanged.
					sd = float.Parse (GameStats.getStat ("suchtdruck"), CultureInfo.InvariantCulture);
				}

				// Invariant culture keeps the decimal point that every float.Parse here expects.
				GameStats.setStat ("suchtdruck", sd.ToString (CultureInfo.InvariantCulture));

				SuchtdruckValue.text = sd.ToString ("F2");

				float sdpt = float.Parse (GameStats.getStat ("suchtdruckProTick"), CultureInfo.InvariantCulture);

				SuchtPlusValue.text = sdpt.ToString ("F2");

				RectTransform rt = SuchtdruckMask.GetComponent<RectTransform> ();

				// The meter mask is 282 units tall at full craving: a craving of 50 gives 141, and
				// 100 gives 282.
				float newSdMask = sd * 282 / 100;

				rt.sizeDelta = new Vector2 (rt.sizeDelta.x, newSdMask);

				//... unlock cards
				Actions.checkCardUnlock ();

			} // end for loop

			if (nightsleep) {
				// t_days holds the day read in the last loop iteration. Day 11 has already returned
				// inside the loop, so the night animation and NextMorning never run for it.
				if (t_days < 11) {
					// The clock reads 00:00 and the night animation plays for two seconds before
					// NextMorning sets the time to 07:00.
					guiZeit.text = "00:00";
					PopupManager.ShowAnimation ("nacht", true);
					Invoke("NextMorning", 2);
					TimeDisplay.GetComponent<TimeText> ().doScrambleFor (2);
				}
			} else {
				//... phonecalls?!

				int newHrInt = int.Parse (GameStats.getStat ("t_hour"));
				// Phone calls are checked only after ordinary ticks, using the clock the loop just
				// wrote.
				int dayInt = int.Parse (GameStats.getStat ("t_day"));

				ActionsPhone.checkPhonecall (dayInt, newHrInt);
			}
		}
	}

	/// <summary>
	/// Runs two seconds after a night via Invoke. It sets the clock to 07:00 whatever the night
	/// steps left it at, caps craving at 90 and clears the extra-card count.
	/// </summary>
	void NextMorning() {

		float sd = float.Parse (GameStats.getStat ("suchtdruck"), CultureInfo.InvariantCulture);
		GameStats.setStat ("t_minute", "0");
		GameStats.setStat ("t_hour", "7");

		if (sd > 90) {
			sd = 90;
		}

		GameStats.setStat ("suchtdruck", sd.ToString(CultureInfo.InvariantCulture));
		guiZeit.text = "07:00";

		// Extracards reset
		GameStats.setStat ("extracards", "0");
			
	}

	/// <summary>
	/// Raises the per-tick rate in proportion to current craving: a factor of 2 at craving 50 adds
	/// 2 * 50 / 400 = 0.25. The rate is capped at 0.5, and then the mood image and a sound are
	/// updated.
	/// </summary>
	public void proTickZunahme(int zunahmeFaktor){

		float sd = float.Parse (GameStats.getStat ("suchtdruck"), CultureInfo.InvariantCulture);
		float sdpt = float.Parse (GameStats.getStat ("suchtdruckProTick"), CultureInfo.InvariantCulture);
		float plusRate = zunahmeFaktor*sd/400;

		sdpt += plusRate;

		if (sdpt > 0.5f) {
			sdpt = 0.5f;
		}

		GameStats.setStat ("suchtdruckProTick", sdpt.ToString(CultureInfo.InvariantCulture));

		ETImage.GetComponent <ETMood> ().checkMood (sdpt);

		Splayer.PlayAction (1);
	}

	/// <summary>
	/// Lowers the rate twice as steeply, by factor * craving / 200, so a factor of 1 at craving 40
	/// removes 0.2. The floor of 0.01 keeps the rate above zero.
	/// </summary>
	public void proTickAbnahme(int abnahmeFaktor){
		float sd = float.Parse(GameStats.getStat ("suchtdruck"), CultureInfo.InvariantCulture);
		float minusRate = abnahmeFaktor * sd / 200;


		float sdpt = float.Parse (GameStats.getStat ("suchtdruckProTick"), CultureInfo.InvariantCulture);
		sdpt -= minusRate;
		if (sdpt < 0.01f) {
			sdpt = 0.01f;
		}

		GameStats.setStat ("suchtdruckProTick", sdpt.ToString (CultureInfo.InvariantCulture));

		ETImage.GetComponent <ETMood> ().checkMood (sdpt);

		Splayer.PlayAction (0);

	}

	/// <summary>
	/// Lowers craving by a share of itself and schedules the matching time advance one second
	/// later. With craving 80, levelMinusIn 50, einSatz 2 and maxEin 4, the drop is 0.8 * 50 * 0.5
	/// = 20, which gives 60; the result never goes below 0.
	/// </summary>
	public void DruckAbnahme(int zeitInMinuten, int einSatz, int maxEin, int levelMinusIn, bool mgTick = false ){

		float sd = float.Parse (GameStats.getStat ("suchtdruck"), CultureInfo.InvariantCulture);

		// The cast to float keeps einSatz / maxEin from being an integer division, which would be
		// 0 whenever einSatz < maxEin. A maxEin of 0 makes the result a float infinity or NaN.
		float sdAbnahme = ((sd / 100) * levelMinusIn * ((float)einSatz / maxEin));

		float newSd = sd - sdAbnahme;
		if (newSd < 0) {
			newSd = 0;
		}

		GameStats.setStat ("suchtdruck", newSd.ToString (CultureInfo.InvariantCulture));
		// Invoke can't pass arguments, so the minutes and the minigame flag are parked in fields
		// for delayedTimeTick.
		zeitInMinuten_tmp = zeitInMinuten;
		mgTick_tmp = mgTick;
		Invoke ("delayedTimeTick", 1);


		// The steam plays for as many seconds as craving fell, held between 0.25 and 5, so the
		// drop of 20 above gives 5.
		float steamWahnTime = sdAbnahme;
		if (steamWahnTime < 0.25f) {
			steamWahnTime = 0.25f;
		}
		if (steamWahnTime > 5f) {
			steamWahnTime = 5f;
		}

		ShowSteam (steamWahnTime);


	}
	int zeitInMinuten_tmp;
	bool mgTick_tmp;
	/// <summary>
	/// Advances time with riseLevel false, so these minutes add no craving unless a night is
	/// reached, and then clears the parked values.
	/// </summary>
	void delayedTimeTick(){
		TimeTick (zeitInMinuten_tmp, false, false, mgTick_tmp);
		zeitInMinuten_tmp = 0;
		mgTick_tmp = false;
	}

	// ..............................

	public void ShowSteam(float steamTime){

		SuchtdruckContainer.SetActive (true);
		// The system is stopped first because Unity only accepts a new main duration while a
		// particle system isn't playing.
		Steam.Stop ();

		ParticleSystem.MainModule ma = Steam.main;
		if (!Steam.isPlaying) {
			ma.duration = steamTime;
		}
		Steam.Play ();
	}

	// ..............................

	public int gewinnFormel(int einsatz){

		// Settles one gamble of einsatz. The stake is taken from the money and the payout added,
		// and the game count, win count, net winnings and total stake are updated. The method
		// returns the gross payout, not the net result.
		int geld = int.Parse(GameStats.getStat ("geld"));
		int geld_gewonnen = int.Parse(GameStats.getStat ("geld_gewonnen"));
		float geld_eingesetzt = float.Parse(GameStats.getStat ("geld_eingesetzt"));

		int gewonnen = 0;
		float randomGewinn = 0f;

		float baseChance = 0.7f;
		// rest is the net winnings divided by 0.7; once the total stake exceeds it, the multiplier
		// below rises from 0.77 to 1.30.
		float rest = geld_gewonnen / baseChance;
		float restFaktor = 0.77f;

		int gspiele = int.Parse (GameStats.getStat ("gspiele"));
		gspiele++;
		Debug.Log ("=_=_=_=_=_=_=_=_=_=_=_=_=_=_=_");
		Debug.Log ("--> spieleGesamt: " + gspiele);
		GameStats.setStat ("gspiele", gspiele.ToString ());

		//Spieleinsatz verringern
		geld = geld - einsatz;

		// With 0.77, a win needs a roll above about 0.65, roughly a 35 percent chance; with 1.30,
		// it needs a roll above about 0.385, roughly 61.5 percent.
		if (geld_eingesetzt > rest) {
			restFaktor = 1.30f;
		}

		if (gspiele <= 3) {
			// scripted 6er für die ersten 3 Spiele!
			Debug.Log (">> scripted win for first 3 games!");
			// A fixed score of 1 makes each of the first three games a win.
			randomGewinn = 1f;
		} else {
			Debug.Log (">> 3+ games total = normal chance");
			randomGewinn = Random.Range(0f, 1f) * restFaktor;
		}

		if (randomGewinn > 0.5f) {
			//Gewonnen

			// bling
			Actions.bling(0,0);

			Splayer.PlayAction (2);
			Splayer.PlayAction (3);

			// The payout is stake * score * 2.4 - 1, rounded, so a first-game stake of 10 pays 23,
			// a net gain of 13.
			gewonnen = (int)Mathf.Round (einsatz * randomGewinn * 2.4f - 1f);

			int gewonnen_spiele = int.Parse (GameStats.getStat ("gspiele_gewonnen"));
			gewonnen_spiele++;
			GameStats.setStat ("gspiele_gewonnen", gewonnen_spiele.ToString () );
			
		
		} else {
			//Verloren
			gewonnen = 0;
		} 

		// A winning stake of 0 would round to -1, so the payout is floored at 0.
		if (gewonnen < 0) {
			gewonnen = 0;
		}

		// The stake is subtracted from net winnings on every game, so a lost stake of 10 lowers it
		// by 10.
		geld_gewonnen = geld_gewonnen + gewonnen - einsatz;
		geld = geld + gewonnen;
		geld_eingesetzt = geld_eingesetzt + einsatz;
		GameStats.setStat ("geld", geld.ToString());
		GameStats.setStat ("geld_gewonnen", geld_gewonnen.ToString());
		GameStats.setStat ("geld_eingesetzt", geld_eingesetzt.ToString());

		Debug.Log ("Einsatz: " + einsatz);
		Debug.Log ("Gewinn: " + gewonnen);
		Debug.Log ("Reingewinn: " + (gewonnen-einsatz));
		Debug.Log ("Einsatz gesamt: " + geld_eingesetzt);
		Debug.Log ("Reingewinn gesamt: " + geld_gewonnen);
		Debug.Log ("=_=_=_=_=_=_=_=_=_=_=_=_=_=_=_");

		// Spielewarnung
		int tutWarnGambling = int.Parse (GameStats.getStat ("tutorial_warnGambling"));
		// The warning is scheduled from the fifth game on while the warning stage is 2;
		// showGambleTutWarning moves the stage to 3, which stops further scheduling once the
		// warning has shown.
		if (gspiele >= 5 && tutWarnGambling == 2) {
			Invoke ("showGambleTutWarning", 3);
		}

		ActionsTutorial.CheckTutorial ();

		return gewonnen;
	}

	public void checkDayTime(int hour){

		// Every hour falls into one band: 19 to 5 is night, 6 to 9 morning, 10 to 15 midday and 16
		// to 18 evening.
		if (hour >= 19 || hour < 6) {
			SwitchDaytime (0); // Nacht
		} else if (hour >= 6 && hour < 10) {
			SwitchDaytime (1); // Tagsüber vor Sozialamt
		} else if (hour >= 10 && hour < 16) {
			SwitchDaytime (2); // Tagsüber nach Sozialamt
		} else if (hour >= 16 && hour < 19) {
			SwitchDaytime (3); // Abends vors Casino
		}
			
	}

	void SwitchDaytime(int daytime){

		// Swaps the BG sprites of locations 0, 3 and 5 and shows or hides the two conditional
		// buttons. The home background also depends on whether schulden_strom is 1, and bands 2
		// and 3 leave location 5 with the sprite it was given last.
		if (daytime == 0) {

			if (GameStats.getStat ("schulden_strom") == "1") {
				Locations [0].transform.Find ("BG").GetComponent<SpriteRenderer> ().sprite = wohnungNachtOhneStrom;
			} else {
				Locations [0].transform.Find ("BG").GetComponent<SpriteRenderer> ().sprite = wohnungNachtMitStrom;
			}
			Locations [3].transform.Find ("BG").GetComponent<SpriteRenderer> ().sprite = parkNacht;
			Locations [5].transform.Find ("BG").GetComponent<SpriteRenderer> ().sprite = gasseNacht;

			btnMarius.SetActive (false);
			btnRahim.SetActive (false);
			MariusMissionButton.SetActive (false);

		} else if (daytime == 1) {

			if (GameStats.getStat ("schulden_strom") == "1") {
				Locations [0].transform.Find ("BG").GetComponent<SpriteRenderer> ().sprite = wohnungTagOhneStrom;
			} else {
				Locations [0].transform.Find ("BG").GetComponent<SpriteRenderer> ().sprite = wohnungTagMitStrom;
			}
			Locations [3].transform.Find ("BG").GetComponent<SpriteRenderer> ().sprite = parkTagFreunde;
			Locations [5].transform.Find ("BG").GetComponent<SpriteRenderer> ().sprite = gasseTag;

			btnMarius.SetActive (true);
			btnRahim.SetActive (true);
			Actions.checkMariusMission ();

		} else if (daytime == 2) {

			Locations [0].transform.Find ("BG").GetComponent<SpriteRenderer> ().sprite = GameStats.getStat ("schulden_strom") == "1" ? wohnungTagOhneStrom : wohnungTagMitStrom;
			Locations [3].transform.Find ("BG").GetComponent<SpriteRenderer> ().sprite = parkTagOhneFreunde;

			btnMarius.SetActive (false);
			btnRahim.SetActive (false);
			MariusMissionButton.SetActive (false);

		} else if (daytime == 3) {
			Locations [0].transform.Find ("BG").GetComponent<SpriteRenderer> ().sprite = GameStats.getStat ("schulden_strom") == "1" ? wohnungTagOhneStrom : wohnungTagMitStrom;
			Locations [3].transform.Find ("BG").GetComponent<SpriteRenderer> ().sprite = parkTagFreunde;

			btnMarius.SetActive (true);
			btnRahim.SetActive (true);
			Actions.checkMariusMission ();
		}
	}

	void showGambleTutWarning(){
		GameStats.setStat ("tutorial_warnGambling", "3");
		PopupManager.ShowTutorial("Warnung", Dialogs.Tutorial["tut_lotgamble"], Dialogs.General["ok"]);
	}

	// ========== GAMEOBJECT FUNCTIONS

	public void OpenBeraterPC(){

		// Opening either PC sets popupIsOpen, which pauses the clock and the hotspots until the
		// matching close call clears it.
		popupIsOpen = true;
		BeraterPC.SetActive (true);

	}

	public void CloseBeraterPC(){

		popupIsOpen = false;
		BeraterPC.SetActive (false);

	}

	public void OpenTontoPC(){

		popupIsOpen = true;
		TontoPC.SetActive (true);
		TontoChar.SetActive (false);

	}

	public void CloseTontoPC(){

		popupIsOpen = false;
		TontoPC.SetActive (false);
		TontoChar.SetActive (true);

	}

	public void finishStartTutorial(){
		startTutorialDone = true;
		popupIsOpen = false;
	}

	public void ToggleMap (bool showMap){
		if (showMap) {
			// Unlocks are refreshed before the map pops in, and the map tutorial shows only while
			// tutorial_map is still 0.
			CheckMapUnlocks ();
			Splayer.PlayAction (5);
			if(GameStats.getStat ("tutorial_map") == "0"){
				ActionsTutorial.showTut("map");
				GameStats.setStat ("tutorial_map", "1");
			}
				
			Map.GetComponent<PopMap>().popIn ();
		} else {
			Splayer.PlayAction (6);
			Map.GetComponent<PopMap> ().popOut ();
		}
	}

	public void HideLocations(){
		foreach(GameObject item in Locations) {
			item.SetActive (false);
		}
	}

	/// <summary>
	/// Shows only the chosen location, closes the map and picks music by index. Locations 2, 4 and
	/// 6 share one track, and locations 3 and 5 choose theirs by whether the hour is 7 to 17.
	/// Afterwards it saves, clears popupIsOpen and fits the backgrounds to the hour.
	/// </summary>
	public void GotoLocation(int theLocation){

		// ============ hide prev. location

		HideLocations();

		// ============ Load new global background

		ToggleMap (false);
		Locations[theLocation].SetActive (true);

		t_hours = int.Parse (GameStats.getStat ("t_hour"));
		t_minutes = int.Parse (GameStats.getStat ("t_minute"));

		// ... Main buero
		if (theLocation == 0) {
			Splayer.PlayBGM(4);
		}

		// ... Job
		else if (theLocation == 1) {
			Splayer.PlayBGM(5);
			// A first visit shows the tutorial once and marks it as seen.
			if(GameStats.getStat ("tutorial_job") == "0"){
				ActionsTutorial.showTut ("job1");
				GameStats.setStat ("tutorial_job", "1");
			}
		}

		// ... Casino and Spielecenter
		else if (theLocation == 2 || theLocation == 4 || theLocation == 6) {
			Splayer.PlayBGM(3);
		}

		// ... Park
		else if (theLocation == 3) {
			if (t_hours >= 7 && t_hours < 18) {
				Splayer.PlayBGM(0);
			} else {
				Splayer.PlayBGM(1);
			}
			if(GameStats.getStat ("tutorial_park") == "0"){
				ActionsTutorial.showTut ("park1");
				GameStats.setStat ("tutorial_park", "1");
			}
		}
		// ... Gosse
		else if (theLocation == 5) {
			if (t_hours >= 7 && t_hours < 18) {
				Splayer.PlayBGM (1);
			} else {
				Splayer.PlayBGM (6);
			}
		}

		GameStats.saveRunning();

		popupIsOpen = false;
	
		checkDayTime( int.Parse(GameStats.getStat("t_hour")) );
	}

	// ..........
	public void ShowLocationHotspots(bool newState){

		// Only objects whose active state differs are touched.
		foreach (GameObject item in btns) {
			if (item.activeSelf != newState) {
				item.SetActive (newState);
			}
		}

		checkDayTime( int.Parse(GameStats.getStat("t_hour")) );

		// With no popup open, the buttons that depend on unlocks and the hour are refreshed.
		if (!popupIsOpen) {
			PokerButton.SetActive(Actions.checkUnlockPoker());

			int buttonNr = 0;
			int newCareer = 0;
			// newCareer ends as one more than the index of the last unlocked career button: with
			// buttons 0 and 2 unlocked it is 3, and with none it is 0.
			foreach (GameObject item in KarriereButtons) {
				if (Actions.checkKarriereButton (buttonNr)){
					item.SetActive (true);
					newCareer = buttonNr + 1;
				} else {
					item.SetActive (false);
				}
				buttonNr++;
			}
			kPlan.showCareer (newCareer);
			// These three checks only hide buttons; this method never shows them again.
			if(GameStats.getStat ("beratungToday") == "0"){
				BeraterButton.SetActive (false);
			}
			if(GameStats.getStat ("selbsttestToday") == "0" || int.Parse (GameStats.getStat ("selbsttests")) >= 8){
				TestButton.SetActive(false);
			}
			if (int.Parse (GameStats.getStat ("t_hour")) < 20) {
				HengstButton.SetActive (false);
			}
			ShowMainButtons (true);
		}
	}

	public void CheckMapUnlocks(){
		// All map entries are shown first, then entries 5, 4 and 6 are hidden while t_days is
		// below their unlock day; with mapCasinoDay at 3, entry 4 is hidden on day 2.
		foreach(GameObject item in MapLocations) {
			item.SetActive (true);
		}
		if(t_days < mapGasseDay){
			MapLocations [5].SetActive (false);
		}
		if(t_days < mapCasinoDay){
			MapLocations [4].SetActive (false);
		}
		if(t_days < mapBeraterDay){
			MapLocations [6].SetActive (false);
		}

	}

	/// <summary>
	/// Decides whether a map location can be entered now and shows a closed popup with false when
	/// it can't. Location 1 is open from 9 to 16, location 4 from 20 and location 6 from 8 to 17;
	/// other indices always pass.
	/// </summary>
	public bool checkMapHotspot(int locationIndex){

		kPlan.GetComponent<PopKarriere> ().stopAnimation ();
		kPlan.GetComponent<PopKarriere> ().popOut ();

		t_hours = int.Parse (GameStats.getStat ("t_hour"));
		t_minutes = int.Parse (GameStats.getStat ("t_minute"));

		if (locationIndex == 1) {
			Debug.Log ("t_hours: " + t_hours);
			if (t_hours <= 8 || t_hours > 16) {
				PopupManager.ShowPopup ("Supermarkt", "smarkt", "OK");
				return false;
			} else {
				// Entering location 1 brings back the career plan that was popped out above.
				KarrierePlan.SetActive (true);
				kPlan.GetComponent<PopKarriere> ().stopAnimation ();
				kPlan.GetComponent<PopKarriere> ().pop ();
			}
		}

		if (locationIndex == 4 && t_hours < 20) {
			PopupManager.ShowPopup ("Casino", "casino", "OK");
			return false;
		}

		if (locationIndex == 6 && (t_hours < 8 || t_hours > 17)) {
			PopupManager.ShowPopup ("Beratung", "beratung", "OK");
			return false;
		}

		return true;
	}


	public void showCard(){
		guiBG.GetComponent<Image> ().sprite = guiWithCard;
		cardButton.interactable = true;

		PopupManager.ShowTutorial ("Ereigniskarte", Dialogs.Tutorial ["tut_ereignis"], "OK");
	}

	public void hideCard(){
		guiBG.GetComponent<Image> ().sprite = guiNoCard;
		cardButton.interactable = false;
	}

	public void cardClicked(){
		hideCard ();
		PopupManager.ShowPopupMulti ("Ereigniskarte", "", "Ereignis", Dialogs.Tutorial ["tut_ereignisAktion1"], Dialogs.Tutorial ["tut_ereignisAktion1_o1"], Dialogs.Tutorial ["tut_ereignisAktion1_o2"]);
	}

	public void ToggleOptions (){

		// The options menu flips; the main buttons and hotspots take the opposite state, and
		// popupIsOpen takes the same one.
		bool newState = !OptionsMenu.activeSelf;

		OptionsMenu.SetActive(newState);
		ShowMainButtons (!newState);
		ToggleMap(false);
		ShowLocationHotspots (!newState);
		popupIsOpen = newState;
	}

	public void MainMenuToggleOptions(){
		bool newState = !MainMenuOptions.activeSelf;
		MainMenuOptions.SetActive (newState);
	}

	bool oldMapState;

	public void ShowMainButtons(bool newState){

		// oldMapState holds the last animated state, so the slide runs only on a change and only
		// while the game is running, while moveLocationBG is set on every call.
		if (oldMapState != newState && gameIsRunning) {

			if (newState) {
				// The buttons are placed at y 500 and bounce down to their resting spots, with the
				// options button 0.1 seconds behind.
				MapButton.transform.localPosition = new Vector3 (640, 500, 0);
				OptionsButton.transform.localPosition = new Vector3 (740, 500, 0);

				Vector3 mapPos = new Vector3 (640, 375, 0);
				Vector3 optPos = new Vector3 (740, 380, 0);

				// Running tweens are stopped so that a reversed slide doesn't fight an unfinished
				// one.
				iTween.Stop (MapButton);
				iTween.Stop (OptionsButton);

				iTween.MoveTo (MapButton, iTween.Hash ("position", mapPos, "time", 0.5f, "islocal", true, "easetype", iTween.EaseType.easeOutBounce));
				iTween.MoveTo (OptionsButton, iTween.Hash ("position", optPos, "delay", 0.1f, "time", 0.5f, "islocal", true, "easetype", iTween.EaseType.easeOutBounce));
			} else {

				Vector3 mapPos = new Vector3 (640, 500, 0);
				Vector3 optPos = new Vector3 (740, 500, 0);

				iTween.Stop (MapButton);
				iTween.Stop (OptionsButton);

				iTween.MoveTo (MapButton, iTween.Hash ("position", mapPos, "time", 0.5f, "islocal", true, "easetype", iTween.EaseType.easeInBack));
				iTween.MoveTo (OptionsButton, iTween.Hash ("position", optPos, "delay", 0.1f, "time", 0.5f, "islocal", true, "easetype", iTween.EaseType.easeInBack));
			}
			oldMapState = newState;
		}

		moveLocationBG = newState;
	}

	public bool shouldMoveBG(){
		return moveLocationBG;
	}

	public void ShowIntro(){
		Debug.Log ("INTRO!");

		fsm.ChangeState (States.Intro);
	}

	public void ShowMainMenu(){

		Debug.Log ("MAIN MENU! popupIsOpen: "+popupIsOpen);

		fsm.ChangeState (States.Menu);
	}

	public void ShowCredits(){
		foreach(GameObject item in GameStateObjects) {
			item.SetActive (false);
		}
		// Entry 6 of GameStateObjects is shown alone here, and HideCredits returns to entry 1, the
		// one Menu_Enter shows.
		GameStateObjects [6].SetActive (true);
	}

	public void HideCredits(){
		foreach(GameObject item in GameStateObjects) {
			item.SetActive (false);
		}
		GameStateObjects [1].SetActive (true);
	}

	public void ShowPlayerNameInput(){
		PlayerNameInput.SetActive (true);
		popupIsOpen = true;
	}

	public void SavePlayerName(){
		// newGame runs before the name is stored; an empty field keeps whatever name newGame left.
		GameStats.newGame ();
		if (PName.text != "") {
			GameStats.setStat ("player_name", PName.text);
		}
		PlayerNameInput.SetActive (false);
		NewGame ();
	}

	public void NewGame(){
		Debug.Log ("PLAY!");

		ActionsPhone.reset ();

		// Entering Play runs Play_Enter, which sends the player home; the following TimeTick then
		// advances one minute and fills in the labels.
		fsm.ChangeState (States.Play);

		TimeTick ();
		// Clearing this after the tick stops the clock in Update until tutorial_main is 1.
		startTutorialDone = false;

		moveLocationBG = false;
		ShowMainButtons (false);

		GameObject.Find("Tonto").GetComponent<SetMood>().resetDress();

		Actions.checkMood();
		ActionsTutorial.resetTutorials();
		ActionsTutorial.ShowTutorial ();
		GameStats.setStat ("durchgespielt", "0");

	}

	public void AskLoadGame(){
		Debug.Log ("Ask LOAD?");
		PopupManager.ShowPopupMulti ("Spiel laden", "", Dialogs.General["load"], Dialogs.General["askload"], Dialogs.General["yes"], Dialogs.General["no"]);
	}

	public void LoadGame(){

		Debug.Log ("LOAD!");

		// Stats are loaded before entering Play because Play_Enter reads the per-tick rate from
		// them, and startTutorialDone is set so the clock runs at once.
		GameStats.loadStats();

		fsm.ChangeState (States.Play); 
		startTutorialDone = true;

		TimeTick ();
	}

	public void QuitToMenu(){
		Debug.Log ("QUIT!");
		ToggleMap (false);
		// Saving comes before the switch because Menu_Enter reloads the stats.
		GameStats.saveRunning();
		fsm.ChangeState (States.Menu);
	}

	public void WinGame(){
		GameStats.saveRunning();
		fsm.ChangeState (States.Win); 
	}
	public void LoseGame(){
		Debug.Log ("LOST! "+GameStats.getStat ("suchtdruck"));
		Debug.Log ("LOST! "+GameStats.getStat ("suchtdruckProTick"));
		// The bad-ending flag is set before saving, so the saved run carries it.
		GameStats.setStat ("gameEnd_bad", "1");
		GameStats.saveRunning();
		fsm.ChangeState (States.Lose); 
	}

	public void ToggleFullscreen(bool isFullscreen){
		Screen.fullScreen = isFullscreen;
	}



	// ==========

	void Intro_Enter()
	{
		MainLocations.SetActive (false);
		foreach(GameObject item in GameStateObjects) {
			item.SetActive (false);
		}
		// Only entry 0 of GameStateObjects stays visible, and the clock stays stopped.
		GameStateObjects [0].SetActive (true);
		TontoChar.SetActive(false);

		gameIsRunning = false;
		Splayer.PlayBGM(2);
	}
	void Intro_Update()
	{

	}
	void Intro_Exit()
	{
		
	}

	// ==========

	void Menu_Enter()
	{
		Map.SetActive (false);
		MainLocations.SetActive (false);
		gameIsRunning = false;
		popupIsOpen = false;
		TutorialAusblender.SetActive (false);

		// Entries 0, 2, 3 and 4 are hidden and entry 1 shown; entries 5 and 6 are left as they
		// are.
		GameStateObjects [0].SetActive (false);
		GameStateObjects [2].SetActive (false);
		GameStateObjects [3].SetActive (false);
		GameStateObjects [4].SetActive (false);

		GameStateObjects [1].SetActive (true);

		Splayer.PlayBGM(2);

		PlayerNameInput.SetActive (false);

		TontoChar.SetActive(false);

		GameStats.loadStats ();

	}
	void Menu_Update()
	{

	}
	void Menu_Exit()
	{
		
	}

	// ==========

	void Play_Enter()
	{
		Debug.Log ("PLAY enter");
		// All state objects are hidden, and then entry 2 alone is shown.
		foreach(GameObject item in GameStateObjects) {
			item.SetActive (false);
		}

		Map.SetActive (true);

		TontoPC.GetComponent<PopupTontoPC> ().showNoHints ();

		TontoChar.SetActive(true);

		MainLocations.SetActive (true);

		GameStateObjects [2].SetActive (true);

		ETImage.GetComponent<ETMood>().checkMood (float.Parse(GameStats.getStat ("suchtdruckProTick"), CultureInfo.InvariantCulture));


		gameIsRunning = true;

		cardButton.interactable = false;

		Splayer.PlayBGM(2);

		// The main buttons start out of view at y 500, the spot ShowMainButtons slides them down
		// from.
		MapButton.transform.localPosition = new Vector3 (640, 500, 0);
		OptionsButton.transform.localPosition = new Vector3 (740, 500, 0);

		GotoLocation (0);
	}
	void Play_Update()
	{

	}
	void Play_Exit()
	{
		Debug.Log ("PLAY exit");
		// Closing the overlays and clearing gameIsRunning stop the clock whichever state follows
		// Play.
		TontoPC.SetActive (false);
		BeraterPC.SetActive (false);
		KarrierePlan.SetActive (false);

		gameIsRunning = false;
	}

	// ==========


	// ==========

	void Reset_Enter()
	{
		Debug.Log ("Reset enter");
		// Reset passes straight back into Play, so Play_Enter runs again and sends the player
		// home.
		fsm.ChangeState (States.Play);

	}
	void Reset_Update()
	{

	}
	void Reset_Exit()
	{
		Debug.Log ("Reset exit");
	}

	// ==========
	void Win_Enter()
	{
		// Both endings swap entry 2 for entry 3, close the options menu, career plan and map, and
		// start the end sequence; they differ only in the mood shown, 0 here and 5 on a loss.
		Debug.Log ("WON!");
		gameIsRunning = false;
		GameStateObjects [2].SetActive (false);
		GameStateObjects [3].SetActive (true);

		OptionsMenu.SetActive (false);

		KarrierePlan.SetActive (false);

		Map.SetActive (false);

		PopupManager.bgblende (-2f);
		GameEnd.SetActive (true);
		GameEnd.GetComponent<GameEnd> ().StartTheEnd ();

		TontoChar.GetComponent<SetMood>().showMood(0);

		// Marks the run as finished, which Update uses to disable the second menu button.
		GameStats.setStat ("durchgespielt", "1");
	}
	void Win_Update()
	{

	}
	void Win_Exit()
	{
	}

	// ==========
	void Lose_Enter()
	{
		Debug.Log ("LOST!");
		gameIsRunning = false;
		GameStateObjects [2].SetActive (false);
		GameStateObjects [3].SetActive (true);

		OptionsMenu.SetActive (false);
	
		Map.SetActive (false);
		KarrierePlan.SetActive (false);

		PopupManager.bgblende (-2f);
		GameEnd.SetActive (true);
		GameEnd.GetComponent<GameEnd> ().StartTheEnd ();

		TontoChar.GetComponent<SetMood>().showMood(5);

		GameStats.setStat ("durchgespielt", "1");
	}
	void Lose_Update()
	{

	}
	void Lose_Exit()
	{
	}

	// ==========
	public void QuitGame(){
		// Application.Quit has no effect in the Unity editor.
		Application.Quit ();

	}

}
