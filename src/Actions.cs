/*
 * Carries out the player's actions as button handlers on one object. Each handler reads the
 * current values from GameStats as strings, parses them to numbers, checks a cost, a debt flag or
 * a once-per-day flag, and writes the new values back as strings. Effects are then handed to
 * MainGameLogic (DruckAbnahme, per-tick changes, advancing time), feedback goes to PopupManager
 * and Splayer, and most successful actions send a Unity Analytics custom event. Start must run
 * before any handler, because it fetches the sibling components that every method uses from the
 * same GameObject.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Analytics;
using System.Globalization;


public class Actions : MonoBehaviour {

	/// <summary>
	/// Sibling components looked up once in Start; they stay null until Start has run, so no
	/// handler may be called before then.
	/// </summary>
	private MainGameLogic MainGameLogic;
	private GameStats GameStats;
	private PopupManager PopupManager;
	private Dialogs Dialogs;
	private Splayer Splayer;

	private int selbstTestAnzahlAntwortJa;

	/// <summary>
	/// Carry the visit count (taken before it is incremented) and the answer from visitBerater to
	/// popupBeraterAfter, which Invoke runs five seconds later.
	/// </summary>
	private int tempBeratungen;
	private int tempAnswer;


	// Use this for initialization
	void Start () {
		MainGameLogic = GetComponent<MainGameLogic>();
		GameStats = GetComponent<GameStats>();
		PopupManager = GetComponent<PopupManager>();
		Dialogs = GetComponent<Dialogs>();
		Splayer = GetComponent<Splayer>();

	}


	// Generic Actions
	public void payPowerBill(){
		// The bill is paid only when money covers costPower and schulden_strom is exactly 1; the
		// analytics event is sent only when it was paid.
		int tmpGeld = int.Parse( GameStats.getStat("geld") );
		int theCost =  int.Parse( GameStats.getStat("costPower") );
		int tmpStrom = int.Parse( GameStats.getStat("schulden_strom") );

		if( tmpGeld >= theCost &&  tmpStrom == 1){
			tmpGeld -= theCost;
			GameStats.setStat("geld", tmpGeld.ToString());
			GameStats.setStat("schulden_strom", "0");
			// Re-evaluates the time of day with the current hour once the power debt flag is
			// cleared.
			MainGameLogic.checkDayTime(int.Parse( GameStats.getStat("t_hour") ));
			AnalyticsEvent.Custom("Stromrechnung bezahlt");
		}else{
			PopupManager.ShowPopup("Tonto","strom_teuer","Meh.");
		}
	}

	/// <summary>
	/// Works only from 18:00 on, and advances the clock exactly to 24:00. Both paths return false.
	/// </summary>
	public bool sleepOverNight(){
		int tmpTMinutes = int.Parse( GameStats.getStat("t_minute") );
		int tmpTHours = int.Parse( GameStats.getStat("t_hour") );
		if(tmpTHours >= 18){
			int minutesToMorning;
			int hoursToMorning;

			hoursToMorning = 24 - tmpTHours;
			// Example: at 22:15, hoursToMorning is 2 and minutes are 60 - 15 + 60 = 105, and 22:15
			// plus 105 minutes is 24:00.
			minutesToMorning = 60 - tmpTMinutes + ((hoursToMorning-1)*60);


			Debug.Log("sleepHours: "+hoursToMorning);
			Debug.Log("sleepMinutes: "+minutesToMorning);

			MainGameLogic.TimeTick(minutesToMorning,true, true,true);
		}else{
			PopupManager.ShowPopup("Tonto","nicht_schlafen","Na gut.");
		}

		return false;
	}


	/// <summary>
	/// Same cost check as payKletterpark, but it also plays a sound and returns true only when the
	/// costKicker price was paid.
	/// </summary>
	public bool playKicker(){

		int tmpGeld = int.Parse( GameStats.getStat("geld") );
		int theCost =  int.Parse( GameStats.getStat("costKicker") );
		if( tmpGeld >= theCost){
			tmpGeld -= theCost;
			GameStats.setStat("geld", tmpGeld.ToString());
			MainGameLogic.DruckAbnahme(60, 10, 10, 4, true);
			MainGameLogic.proTickAbnahme(1);	
			Splayer.PlayAction(9);
			PopupManager.ShowAnimation("kicker",true,0);
			AnalyticsEvent.Custom("Kicker");
			return true;
		}else{
			PopupManager.ShowPopup("Tonto","spiel_teuer","Meh.");
		}
		return false;
	}

	public void payKletterpark(){
		int tmpGeld = int.Parse( GameStats.getStat("geld") );
		int theCost =  int.Parse( GameStats.getStat("costKletterpark") );
		if( tmpGeld >= theCost){
			tmpGeld -= theCost;
			GameStats.setStat("geld", tmpGeld.ToString());
			MainGameLogic.DruckAbnahme(60, 10, 10, 4, true);
			MainGameLogic.proTickAbnahme(1);	
			PopupManager.ShowAnimation("klettern",true,0);
			AnalyticsEvent.Custom("Kletterpark");
		}else{
			PopupManager.ShowPopup("Tonto","spiel_teuer","Meh.");
		}
	}

	/// <summary>
	/// Scales karriere from 0–10 onto 0–5 with GameStats.map and reports whether cNum matches, so
	/// only one career button answers true at a time.
	/// </summary>
	public bool checkKarriereButton(int cNum){
		int cActual = GameStats.map( int.Parse(GameStats.getStat("karriere")),0,10,0,5);

		if(cNum == cActual){
			return true;
		}else{
			return false;
		}
	}




	// Special Action
	public bool visitHengst(){
		// This is a string comparison, so any stored value other than exactly "1" allows the
		// visit.
		if( GameStats.getStat("status_hengst") == "1"){
			return false;
		}else{
			return true;
		}
	}
	/// <summary>
	/// Repays the whole schulden_hengst amount at once; there is no partial payment. With a debt of
	/// 0, any non-negative geld takes the success branch.
	/// </summary>
	public bool payHengst(){
		int tmpSchulden = int.Parse( GameStats.getStat("schulden_hengst") );
		int tmpGeld = int.Parse( GameStats.getStat("geld") );
		Debug.Log("Schulden Hengst: "+tmpSchulden);
		Debug.Log("geld: "+tmpGeld);
		if(tmpGeld >= tmpSchulden){
			tmpGeld -= tmpSchulden;
			tmpSchulden = 0;
			GameStats.setStat("schulden_hengst", "0");
			GameStats.setStat("geld", tmpGeld.ToString());
			PopupManager.ShowPopup("Hengst","visit_schuldenZahlen",Dialogs.General["ok"]);
			Splayer.PlayAction(3);
			AnalyticsEvent.Custom("Hengst Schulden bezahlt");
			return true;
		}else{
			PopupManager.ShowPopup("Hengst","visit_schuldenTeuer",Dialogs.General["meh"]);
			return false;
		}
	}

	public void leihenHengst(){
		int tmpSchulden = int.Parse( GameStats.getStat("schulden_hengst") );
		int tmpGeld = int.Parse( GameStats.getStat("geld") );
		Debug.Log("schuldenHengst: "+tmpSchulden);
		// A new loan is only given while the debt stat is 0.
		if(tmpSchulden == 0){
			PopupManager.ShowPopup("Hengst","visit_neuSchulden",Dialogs.General["thanks"]);
			// Adds 1000 and records the same 1000 as debt, so payHengst later needs geld of at
			// least 1000.
			tmpGeld += 1000;
			GameStats.setStat("geld", tmpGeld.ToString());
			GameStats.setStat("schulden_hengst", "1000");
			Splayer.PlayAction(3);
			AnalyticsEvent.Custom("Schulden bei Hengst");

		}else{
			PopupManager.ShowPopup("Hengst","visit_mehrSchulden",Dialogs.General["meh"]);
		}
	}



	/// <summary>
	/// The chance of being caught rises with the day: on day 3, neededChance is 28, so 28 of the
	/// 100 values from Random.Range(0,100) (0–99) lead to the police. From day 75 on, every roll is
	/// caught.
	/// </summary>
	public void kasseKlauen(){
		int tmpGeld;
		// Called before the roll, so the per-tick increase applies whether the theft succeeds or
		// not.
		MainGameLogic.proTickZunahme(1);
		int chance = Random.Range(0,100);
		int neededChance;

		int iDays = int.Parse(GameStats.getStat("t_day"));
		neededChance = 25 + iDays;

		if(chance < neededChance){
			PopupManager.ShowPopup("Diebstahl","polizei",Dialogs.General["meh"]);
			Splayer.PlayAction(15);
			// Being caught resets karriere, which dailywork uses as the pay multiplier
			// (karriere+1).
			GameStats.setStat("karriere","0");
			tmpGeld = int.Parse(GameStats.getStat("geld"));
			tmpGeld -= 50;
			// Clamps the 50 penalty at zero; with geld 30, the stored value becomes 0 rather than
			// -20.
			if(tmpGeld < 0){
				tmpGeld = 0;
			}
			GameStats.setStat("geld",tmpGeld.ToString());

		}else{
			// The integer Range excludes its upper bound, so the gain is 1 to 9.
			int newMoney = Random.Range(1,10);
			int tmpMoney;
			tmpMoney = int.Parse( GameStats.getStat("geld") );
			tmpMoney += newMoney;
			GameStats.setStat("geld",tmpMoney.ToString());
			Splayer.PlayAction(3);
		}
	}

	/// <summary>
	/// schulden_marius is a 0/1 flag, not an amount; zurueckMarius takes back a fixed 20.
	/// </summary>
	public void leihenMarius(){
		if( int.Parse( GameStats.getStat("schulden_marius") ) == 0){
			PopupManager.ShowPopup("Marius","leihen2",Dialogs.General["thanks"]);
			int tmpMoney;
			tmpMoney = int.Parse( GameStats.getStat("geld") );
			tmpMoney += 20;
			GameStats.setStat("geld",tmpMoney.ToString());
			GameStats.setStat("schulden_marius","1");
			Splayer.PlayAction(3);
			AnalyticsEvent.Custom("Schulden bei Marius");
		}else{
			PopupManager.ShowPopup("Marius","leihen3",Dialogs.General["meh"]);
		}
	}

	/// <summary>
	/// Any value of 1 or more shows the button, including the 2 that ActionsPhone sets when the
	/// mission ends.
	/// </summary>
	public void checkMariusMission(){

		if( int.Parse( GameStats.getStat("mariusMissionStarted") ) >= 1)
		{
			MainGameLogic.MariusMissionButton.SetActive(true);
		}else{
			MainGameLogic.MariusMissionButton.SetActive(false);
		}
	}

	/// <summary>
	/// Repays only when the flag is 1 and at least 20 is available; otherwise a popup is shown and
	/// nothing changes.
	/// </summary>
	public void zurueckMarius(){
		int tmpMoney;
		int tmpSchuldenMarius;
		tmpMoney = int.Parse( GameStats.getStat("geld") );
		tmpSchuldenMarius = int.Parse( GameStats.getStat("schulden_marius") );
		if(tmpMoney >= 20 && tmpSchuldenMarius == 1){
			GameStats.setStat("schulden_marius","0");
			tmpMoney -= 20;
			GameStats.setStat("geld",tmpMoney.ToString());
			Splayer.PlayAction(3);
			AnalyticsEvent.Custom("Schulden Marius beglichen");
		}else{
			PopupManager.ShowPopup("Marius","leihen4",Dialogs.General["ok"]);
		}
	}

	/// <summary>
	/// Mirrors leihenMarius with its own schulden_rahim flag, so both loans can be open at once.
	/// </summary>
	public void leihenRahim(){
		if( int.Parse( GameStats.getStat("schulden_rahim") ) == 0){
			PopupManager.ShowPopup("Rahim","leihen2",Dialogs.General["thanks"]);
			int tmpMoney;
			tmpMoney = int.Parse( GameStats.getStat("geld") );
			tmpMoney += 20;
			GameStats.setStat("geld",tmpMoney.ToString());
			GameStats.setStat("schulden_rahim","1");
			Splayer.PlayAction(3);
			AnalyticsEvent.Custom("Schulden bei Rahim");
		}else{
			PopupManager.ShowPopup("Rahim","leihen3",Dialogs.General["meh"]);
		}
	}
	public void zurueckRahim(){
		int tmpMoney;
		int tmpSchuldenRahim;
		tmpMoney = int.Parse( GameStats.getStat("geld") );
		tmpSchuldenRahim = int.Parse( GameStats.getStat("schulden_rahim") );
		if(tmpMoney >= 20 && tmpSchuldenRahim == 1){
			GameStats.setStat("schulden_rahim","0");
			tmpMoney -= 20;
			GameStats.setStat("geld",tmpMoney.ToString());
			Splayer.PlayAction(3);
			AnalyticsEvent.Custom("Schulden Rahim beglichen");
		}else{
			PopupManager.ShowPopup("Rahim","leihen4",Dialogs.General["ok"]);
		}
	}

	/// <summary>
	/// Allowed once while beratungToday is "1", and the flag is set to "0" here. The visit count
	/// rises by one whichever answer is given.
	/// </summary>
	public bool visitBerater(int theAnswer){
		if( GameStats.getStat("beratungToday") == "1"){
			AnalyticsEvent.Custom("Berater besucht");
			int tmpBeratungen = int.Parse( GameStats.getStat("beratungen") );
			this.tempBeratungen = tmpBeratungen;
			this.tempAnswer = theAnswer;

			// Answer 1 (A1) gives the larger pressure reduction, answer 2 (A2) the smaller; any other
			// answer still counts as a visit but gives none.
			if(theAnswer == 1){
				MainGameLogic.DruckAbnahme(30, 1, 1, 50, true);
			}
			else if(theAnswer == 2){
				MainGameLogic.DruckAbnahme(30, 1, 1, 25, true);
			}

			PopupManager.ShowAnimation("berater",true,0);

			// The delayed popup reads the count from before the increment below, so the first
			// visit with answer 1 uses the key "visit0_a1".
			Invoke("popupBeraterAfter",5);

			MainGameLogic.proTickAbnahme(1);

			tmpBeratungen += 1;
			GameStats.setStat("beratungen",tmpBeratungen.ToString());
			GameStats.setStat("beratungToday","0");
			return true;

		}else{
			PopupManager.ShowPopup("Berater",Dialogs.Berater["noVisitToday"],Dialogs.General["ok"]);
			return false;
		}
	}

	void popupBeraterAfter(){
		// The dialog key is built from both stored values, so Dialogs.Berater needs an entry for
		// every count and answer pair that can occur.
		PopupManager.ShowPopup("Berater",Dialogs.Berater["visit"+tempBeratungen+"_a"+tempAnswer],Dialogs.General["ok"]);
	}



	/// <summary>
	/// Runs one step of a multi-question self-test. While selbsttestToday is not "0", it counts
	/// down and shows the next yes/no question. Once it reaches "0", it scores the yes answers,
	/// bumps selbsttests and clears the tally; that call returns false.
	/// </summary>
	public bool visitTest(int theAnswer){
		int selbsttestToday = int.Parse( GameStats.getStat("selbsttestToday") );
		int selbsttests = int.Parse( GameStats.getStat("selbsttests") );
		int selbsttestAntwortJa = int.Parse( GameStats.getStat("selbsttestAntwortJa") );

		// Counted before the branch below, so the answer that triggers scoring is also included in
		// the tally.
		if(theAnswer == 1){
			selbsttestAntwortJa++;
			GameStats.setStat("selbsttestAntwortJa", selbsttestAntwortJa.ToString() );
		}

		Debug.Log("selbsttestAntwortJa: "+selbsttestAntwortJa);

		if(GameStats.getStat("selbsttestToday") != "0"){
			


			if(theAnswer == 1){
				MainGameLogic.DruckAbnahme(5, 1, 1, 10, true);
			}
			else if(theAnswer == 2){
				MainGameLogic.DruckAbnahme(5, 1, 1, 10, true);
			}



			PopupManager.ShowPopupMulti("Selbst-Test", "", "Berater","test" ,Dialogs.General["yes"],Dialogs.General["no"]);

			selbsttestToday -= 1;
			GameStats.setStat("selbsttestToday",selbsttestToday.ToString());
			return true;
		}else{
			
			selbsttests += 1;
			Debug.Log("selbstTests"+selbsttests);
			GameStats.setStat("selbsttests",selbsttests.ToString());
			GameStats.setStat("selbsttestToday","0");
			int selbstTestAnzahlAntwortJa = int.Parse( GameStats.getStat("selbsttestAntwortJa") );

			AnalyticsEvent.Custom("Selbst-Test");
			// Two or more yes answers choose the first evaluation text; fewer choose the second.
			if(selbstTestAnzahlAntwortJa >= 2){
				PopupManager.ShowPopup("Berater",Dialogs.Berater["testAuswertung_1"],Dialogs.General["ok"]);
			}else{
				PopupManager.ShowPopup("Berater",Dialogs.Berater["testAuswertung_2"],Dialogs.General["ok"]);
			}
			MainGameLogic.proTickAbnahme(1);
			// Clears the tally so the next test starts from zero.
			GameStats.setStat("selbsttestAntwortJa","0");
			return false;
		}
	}

	public int checkMood(){
		if(MainGameLogic.gameIsRunning){
			int moodToShow = 0;
			// suchtdruck is stored as a decimal with invariant formatting; the cast drops the
			// fraction before it is scaled from 0–100 onto 1–4 for the mood display.
			moodToShow = GameStats.map( (int)(float.Parse( GameStats.getStat("suchtdruck"), CultureInfo.InvariantCulture )),0, 100, 1, 4 );
			MainGameLogic.TontoChar.GetComponent<SetMood>().showMood(moodToShow);
			return moodToShow;
		}else{
			return 0;
		}
	}

	public void playMarius(){
		// The minigame is offered once while mariusActionToday is 1; its effect is applied
		// separately through effectMarius.
		if(int.Parse( GameStats.getStat("mariusActionToday") ) == 1){
			GameStats.setStat("mariusActionToday","0");
			PopupManager.ShowPopupMinigame("11 Meter","Minigame", Dialogs.General["ok"]);
			AnalyticsEvent.Custom("11-Meter-Minigame");
		}else{
			PopupManager.ShowPopup("Marius","notToday",Dialogs.General["ok"]);
		}
	}

	/// <summary>
	/// effectMarius and effectRahim apply the same pressure and per-tick reduction.
	/// </summary>
	public void effectMarius(){
		MainGameLogic.DruckAbnahme(60, 1, 1, 4, true);
		MainGameLogic.proTickAbnahme(1);
	}

	public void playRahim(){
		if(int.Parse( GameStats.getStat("rahimActionToday") ) == 1){
			GameStats.setStat("rahimActionToday","0");
			PopupManager.ShowPopupMinigame("Skateboard","Minigame", Dialogs.General["ok"]);
			AnalyticsEvent.Custom("Skateboard-Minigame");
		}else{
			PopupManager.ShowPopup("Rahim","notToday","OK");
		}
	}

	public void effectRahim(){
		MainGameLogic.DruckAbnahme(60, 1, 1, 4, true);
		MainGameLogic.proTickAbnahme(1);
	}

	/// <summary>
	/// The card is shown only when all four conditions hold and extracards is still 0. Setting
	/// extracards to 1 keeps it from being shown again.
	/// </summary>
	public void checkCardUnlock(){
		float drang = float.Parse( GameStats.getStat("suchtdruck"), CultureInfo.InvariantCulture );
		int extracards =  int.Parse( GameStats.getStat("extracards") );
		int gspiele =  int.Parse( GameStats.getStat("gspiele") );
		int iDays = int.Parse(GameStats.getStat("t_day"));

		if(drang > 75 && extracards == 0 && gspiele >= 5 && iDays >= 5){
			GameStats.setStat("extracards","1");
			MainGameLogic.showCard();
		}
	}

	/// <summary>
	/// Option 1 gives 25 with a larger pressure reduction; option 2 gives 50 but raises the
	/// per-tick value by 2. Any other value writes geld back unchanged.
	/// </summary>
	public void chooseCardOption(int opt){
		int geld = int.Parse( GameStats.getStat("geld") );
		if(opt == 1){
			Splayer.PlayAction(0);
			Splayer.PlayAction(3);
			geld += 25;
			MainGameLogic.DruckAbnahme(60, 1, 1, 4, true);
			MainGameLogic.proTickAbnahme(1);
		}else if(opt == 2){
			Splayer.PlayAction(1);
			Splayer.PlayAction(3);
			geld += 50;
			MainGameLogic.proTickZunahme(2);
			MainGameLogic.DruckAbnahme(10, 10, 15, 50, true);
		}
		GameStats.setStat("geld",geld.ToString());
	}

	public void gamble(string gambleType, int einsatz){
		// The stake must be positive and no more than geld; otherwise only the popup in the else
		// branch is shown.
		if(einsatz > 0 && einsatz <= int.Parse( GameStats.getStat("geld") ) ){
			// Sent before the police roll, so a raided poker round is still recorded.
			AnalyticsEvent.Custom("Gluecksspiel", new System.Collections.Generic.Dictionary<string, object>{{"Typ",gambleType},{"Einsatz",einsatz}});
			int gewinn = 0;
			bool iswin = false;
			if(gambleType != "streetfight" ){
				int chance;
				int neededChance;
			
				if(gambleType == "poker"){
					chance = UnityEngine.Random.Range(0,100);
					neededChance = 8;
					// chance is 0–99, and values 0 through 8 (9 of 100) trigger the raid, which
					// ends the round before any result.
					if(chance <= neededChance){
						pokerPolice();
						return;
					}
				}
				// gewinn is the net result of gewinnFormel minus the stake. A net result of
				// exactly 0 becomes 1, so it counts as a win.
				gewinn = MainGameLogic.gewinnFormel(einsatz) - einsatz;
				if(gewinn == 0){
					gewinn = 1;
				}
				iswin = gewinn > 0;
			}

			// Each type reads its own max and eff stats. Automat and streetfight pass 30 as the
			// first DruckAbnahme argument and the others pass 60; only automat raises the per-tick
			// value by 2.
			if(gambleType == "automat"){
				int maxGewinn = int.Parse( GameStats.getStat("maxAutomat") );
				int effSteigerung = int.Parse( GameStats.getStat("effAutomat") );
				
				MainGameLogic.proTickZunahme(2);
				MainGameLogic.DruckAbnahme(30, einsatz, maxGewinn, effSteigerung, true);
				PopupManager.ShowAnimation("automat",iswin,gewinn);
			}
			else if(gambleType == "poker"){
				int maxGewinn = int.Parse( GameStats.getStat("maxPoker") );
				int effSteigerung = int.Parse( GameStats.getStat("effPoker") );
				
				MainGameLogic.proTickZunahme(1);
				MainGameLogic.DruckAbnahme(60, einsatz, maxGewinn, effSteigerung, true);
				PopupManager.ShowAnimation("poker",iswin,gewinn);
			}else if(gambleType == "online"){
				int maxGewinn = int.Parse( GameStats.getStat("maxOnline") );
				int effSteigerung = int.Parse( GameStats.getStat("effOnline") );
				
				MainGameLogic.proTickZunahme(1);
				MainGameLogic.DruckAbnahme(60, einsatz, maxGewinn, effSteigerung, true);
				PopupManager.ShowAnimation("poker",iswin,gewinn);
			}
			else if(gambleType == "blackjack"){
				int maxGewinn = int.Parse( GameStats.getStat("maxBlackjack") );
				int effSteigerung = int.Parse( GameStats.getStat("effBlackjack") );
				
				MainGameLogic.proTickZunahme(1);
				MainGameLogic.DruckAbnahme(60, einsatz, maxGewinn, effSteigerung, true);
				PopupManager.ShowAnimation("poker",iswin,gewinn);
			}else if(gambleType == "roulette"){
				int maxGewinn = int.Parse( GameStats.getStat("maxRoulette") );
				int effSteigerung = int.Parse( GameStats.getStat("effRoulette") );
				
				MainGameLogic.proTickZunahme(1);
				MainGameLogic.DruckAbnahme(60, einsatz, maxGewinn, effSteigerung, true);
				PopupManager.ShowAnimation("roulette",iswin,gewinn);
			}
			else if(gambleType == "streetfight"){
				int maxGewinn = int.Parse( GameStats.getStat("maxStreetfight") );
				int effSteigerung = int.Parse( GameStats.getStat("effStreetfight") );
				
				MainGameLogic.proTickZunahme(1);
				MainGameLogic.DruckAbnahme(30, einsatz, maxGewinn, effSteigerung, true);
			}
		}else{
			PopupManager.ShowPopup("Tonto","spiel_teuer","Meh.");
		}
	}


	/// <summary>
	/// The raid takes the whole geld balance, counts the round in gspiele and moves the player to
	/// location 0.
	/// </summary>
	public void pokerPolice(){
		PopupManager.ShowPopup("Razzia","polizei",Dialogs.General["meh"]);
		int geld = int.Parse(GameStats.getStat("geld"));
		int gspiele = int.Parse(GameStats.getStat("gspiele"));
		// The whole balance is added to the money staked and then confiscated; checkUnlockPoker
		// later compares geld_eingesetzt against 250.
		float geld_eingesetzt = float.Parse(GameStats.getStat("geld_eingesetzt")) + geld;
		gspiele += 1;
		GameStats.setStat("geld_eingesetzt", geld_eingesetzt.ToString());
		GameStats.setStat("gspiele",gspiele.ToString());
		geld = 0;
		GameStats.setStat("geld",geld.ToString());
		Splayer.PlayAction(15);

		MainGameLogic.GotoLocation(0);
	}

	/// <summary>
	/// Works until 16:00 and pays a wage per whole hour. A started hour counts in full, so starting
	/// at 08:20 still pays 8 hours.
	/// </summary>
	public int dailywork(){
		int t_minute = int.Parse( GameStats.getStat("t_minute") );
		int t_hour = int.Parse( GameStats.getStat("t_hour") );
		int tmpKarriere = int.Parse( GameStats.getStat("karriere") );
		int tmpStundenlohn = int.Parse( GameStats.getStat("jobHourlyWage") );


		int hoursToFeierabend;
		int minutesToFeierabend;

		// Work ends at 16:00. Example: starting 08:20 gives 8 hours and 60 - 20 + 420 = 460
		// minutes, ending at 16:00.
		hoursToFeierabend = 16 - t_hour;
		minutesToFeierabend = 60 - t_minute + ((hoursToFeierabend-1)*60);


		MainGameLogic.proTickAbnahme(1);
		// Example: 8 hours with jobHourlyWage 10 and karriere 2 gives 8 × 10 × 3 = 240.
		int tmpMoney = hoursToFeierabend*tmpStundenlohn*(tmpKarriere+1);
		Debug.Log("income: "+tmpMoney);
		Debug.Log("minutesToFeierabend: "+minutesToFeierabend);

		// Time is advanced before the income and the career step are written.
		MainGameLogic.TimeTick(minutesToFeierabend,true, true,false);

		int tmpGeld = int.Parse( GameStats.getStat("geld") );
		tmpGeld += tmpMoney;
		// Each workday raises karriere and with it the multiplier for later pay; kasseKlauen can
		// reset it to 0.
		tmpKarriere += 1;
		GameStats.setStat("geld", tmpGeld.ToString());
		GameStats.setStat("karriere",tmpKarriere.ToString());
		GameStats.setStat("jobToday","0");
		AnalyticsEvent.Custom("Job", new System.Collections.Generic.Dictionary<string, object>{{"Karriere",tmpKarriere},{"Einkommen",tmpMoney}});
		return tmpMoney;
	}

	public bool checkUnlockPoker(){
		// The threshold is 250 staked in total (pokerPolice adds to this stat); reaching it sets
		// barkeeperPoker to "1", which this code never clears.
		int tmpGeld_eingesetzt = int.Parse( GameStats.getStat("geld_eingesetzt") );
		if( tmpGeld_eingesetzt >= 250 ){
			GameStats.setStat("barkeeperPoker","1");
			return true;
		}else{
			return false;
		}
	}
	public void openWeb(string theUrl){
		// Saves the running game before the URL is opened.
		GameStats.saveRunning();
    	Application.OpenURL(theUrl);
	}

	public void bling(float x1 = 0, float y1 = 0){
		// Spawns the bling prefab at the given x and y, with z at 0 and no rotation.
		Instantiate(MainGameLogic.BlingPrefab, new Vector3(x1, y1, 0), Quaternion.identity);
	}
}
