/*
 * Plays scripted phone calls, each at most once. checkPhonecall tests every call's trigger against
 * the passed day and hour and the clock and other stats; a call whose flag is still false sets its
 * flag and is shown through PopupManager.ShowPhoneCall. The flags live only in this component, so
 * the calls can repeat only after reset() clears them. Two calls also drive the mission: one sets
 * mariusMissionStarted to 1, the last sets it to 2, and both switch on MariusMissionButton.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Globalization;

public class ActionsPhone : MonoBehaviour {

	private MainGameLogic MainGameLogic;
	private GameStats GameStats;
	private PopupManager PopupManager;
	private Dialogs Dialogs;

	/// <summary>
	/// One flag per call; true means the call has already been shown.
	/// </summary>
	private bool hengstCall1;
	private bool hengstCall2;
	private bool hengstCall3;
	private bool mariusCall1;
	private bool mariusCall2;
	private bool mariusCall3;
	private bool freundinCallBeratung;
	private bool freundinCall;


	// Use this for initialization
	void Start () {
		MainGameLogic = GetComponent<MainGameLogic>();
		GameStats = GetComponent<GameStats>();
		PopupManager = GetComponent<PopupManager>();
		Dialogs = GetComponent<Dialogs>();


	}

	// Spezial actions
	public void checkPhonecall(int timeday, int timehour){
		int iHour = int.Parse( GameStats.getStat("t_hour"));
		int iMinute = int.Parse( GameStats.getStat("t_minute"));

		// The day comes from the parameter, while hour and minute are read from the stats.
		if(timeday == 1 && iHour >= 7 && iMinute >= 5 && !hengstCall1){
			hengstCall1 = true;
			PopupManager.ShowPhoneCall("Hengst",Dialogs.Hengst["call_1"],Dialogs.General["meh"],"none");
		}
		if(timeday == 2 && iHour >= 7 && iMinute >= 5 && !hengstCall2){
			hengstCall2 = true;
			PopupManager.ShowPhoneCall("Hengst",Dialogs.Hengst["call_2"],Dialogs.General["meh"],"none");
		}
		// Fires at hour 18 when blog is 3 or 4.
		if(timehour == 18 && int.Parse(GameStats.getStat("blog")) > 2 && int.Parse(GameStats.getStat("blog")) < 5 && !hengstCall3){
			hengstCall3 = true;
			PopupManager.ShowPhoneCall("Hengst",Dialogs.Hengst["call_blog"],Dialogs.General["meh"],"none");
		}
		if(timeday == 4 && iHour >= 7 && iMinute >= 5  && !mariusCall1){
			Debug.Log("BLOG-MISSION START");

			mariusCall1 = true;
			GameStats.setStat("mariusMissionStarted","1");
			MainGameLogic.MariusMissionButton.SetActive(true);
			PopupManager.ShowPhoneCall("Marius",Dialogs.Marius["call_1_1"],Dialogs.General["ok"],"none");
		}
		// Needs the exact minute 07:10 and the first mission call already made, so it can only
		// fire on a check made at that minute.
		if(int.Parse( GameStats.getStat("mariusMissionStarted")) == 1 && int.Parse(GameStats.getStat("blog")) > 2 && iHour == 7 && iMinute == 10 && mariusCall1  && !mariusCall2){
			mariusCall2 = true;
			MainGameLogic.MariusMissionButton.SetActive(true);
			PopupManager.ShowPhoneCall("Marius",Dialogs.Marius["call_1_2"],Dialogs.General["ok"],"none");
		}
		// Has no time condition; it fires on the first check after status_hengst becomes "1", and
		// it marks the mission ended.
		if(GameStats.getStat("status_hengst") == "1" && !mariusCall3){
			mariusCall3 = true;
			MainGameLogic.MariusMissionButton.SetActive(true);
			GameStats.setStat("mariusMissionStarted","2");
			PopupManager.ShowPhoneCall("Marius",Dialogs.Marius["m_end"],Dialogs.General["ok"],"none");
		}
		if(timeday == 3 && iHour >= 7  && iMinute >= 5 && !freundinCallBeratung){
			freundinCallBeratung = true;
			PopupManager.ShowPhoneCall("Jenny",Dialogs.Freundin["beratung"],Dialogs.General["ok"],"none");
		}
		// The day-5 summary is built from three concatenated parts: mood, games played, then debt,
		// job or money.
		if(timeday == 5 && iHour >= 7 && iMinute >= 5 && !freundinCall){
			Debug.Log("ZWISCHEN-AUSWERUNG timehour: "+timehour);
			freundinCall = true;
			int drang = 0;
			drang = GameStats.map( (int)(float.Parse( GameStats.getStat("suchtdruck"), CultureInfo.InvariantCulture )),0, 100, 1, 4 );
			int spiele = int.Parse( GameStats.getStat("gspiele") );
			// Sum of all three debt stats, used for the 1050 threshold below.
			int schulden = int.Parse( GameStats.getStat("schulden_marius") ) + int.Parse( GameStats.getStat("schulden_rahim") ) + int.Parse( GameStats.getStat("schulden_hengst") );
			int job = int.Parse( GameStats.getStat("karriere") );
			int money = int.Parse(GameStats.getStat("geld"));

			string tmpMessage = "";
			if(drang <= 2){
				tmpMessage += Dialogs.Freundin["zwi_1_1"];
			}else if(drang == 3 ){
				tmpMessage += Dialogs.Freundin["zwi_1_2"];
			}else{
				tmpMessage += Dialogs.Freundin["zwi_1_3"];
			}

			// Example: spiele 3 with drang 2 fails the first three tests and falls through to
			// zwi_2_4, while spiele 3 with drang 3 picks zwi_2_2.
			if(spiele <= 2){
				tmpMessage += Dialogs.Freundin["zwi_2_1"];
			}else if(spiele <= 3 && drang >= 3){
				tmpMessage += Dialogs.Freundin["zwi_2_2"];
			}else if(spiele >= 4 && spiele <= 6){
				tmpMessage += Dialogs.Freundin["zwi_2_3"];
			}else{
				tmpMessage += Dialogs.Freundin["zwi_2_4"];
			}

			if(schulden >= 1050){
				tmpMessage += Dialogs.Freundin["zwi_3_1"];
			}else if(job >= 4){
				tmpMessage += Dialogs.Freundin["zwi_3_2"];
			}else if(money >= 1000){
				tmpMessage += Dialogs.Freundin["zwi_3_3"];
			}else{
				tmpMessage += Dialogs.Freundin["zwi_3_4"];
			}

			PopupManager.ShowPhoneCall("Jenny",tmpMessage,Dialogs.General["ok"],"none");
		}

	}

	/// <summary>
	/// Clears every call flag so all calls can fire again.
	/// </summary>
	public void reset(){
		hengstCall1 = false;
		hengstCall2 = false;
		hengstCall3 = false;
		mariusCall1 = false;
		mariusCall2 = false;
		mariusCall3 = false;
		freundinCall = false;
		freundinCallBeratung = false;
	}
}
