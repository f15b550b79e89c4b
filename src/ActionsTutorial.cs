/*
 * Runs the game's intro tutorial as a page counter that outside calls step forward, showing one
 * popup per page, switching pointer arrows on and off, and fading a dimming backdrop in and out
 * with iTween. ShowTutorial at page -1 first asks whether to play the tutorial, but only while the
 * stat "tutorial_main" is "0"; TutNextPage then advances and redraws until the counter passes
 * tutPageCount. CheckTutorial turns GameStats string values into one-time warnings, and showTut
 * shows extra popups by title.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System.Globalization;

public class ActionsTutorial : MonoBehaviour {

	private MainGameLogic MainGameLogic;
	private GameStats GameStats;
	private PopupManager PopupManager;
	private Dialogs Dialogs;
	public GameObject PfeilPegel;
	public GameObject PfeilInfoleiste;
	public GameObject PfeilPegel2;
	public GameObject TutorialAusblender;

	/// <summary>
	/// -1 means no page is shown yet, 0 to 10 select a page, and anything above 10 ends the
	/// tutorial.
	/// </summary>
	public int tutPage;
	/// <summary>
	/// Last valid page index, so eleven pages (0 to 10) are shown.
	/// </summary>
	private int tutPageCount = 10;

	void Start () {
		MainGameLogic = GetComponent<MainGameLogic>();
		GameStats = GetComponent<GameStats>();
		PopupManager = GetComponent<PopupManager>();
		Dialogs = GetComponent<Dialogs>();
		// Starting at -1 makes the first ShowTutorial call take the ask branch instead of drawing
		// a page.
		resetTutorials();
	}

	void Update(){
		
	}

	public void resetTutorials(){
		TutorialAusblender.SetActive (false);
		tutPage = -1;
	}

	/// <summary>
	/// iTween finds this by the name string "bgalpha" in the onupdate entries, so renaming it stops
	/// the fades from changing alpha.
	/// </summary>
	private void bgalpha(float al){
		TutorialAusblender.GetComponent<CanvasRenderer> ().SetAlpha (al);
	}

	public void fadeOutBg(){
		// Stopping tweens on the backdrop first keeps a still-running 4 second fade-in from
		// competing with this fade-out over the alpha.
		iTween.Stop (TutorialAusblender);
		// Fades from 0.6, where the fade-in ends, to 0; the backdrop object itself stays active.
		iTween.ValueTo (TutorialAusblender, iTween.Hash (
			"from", 0.6f, 
			"to", 0, 
			"time", 2.0f, 
			"delay", 0.0f,
			"easeType", iTween.EaseType.easeOutQuart,
			"onupdatetarget", gameObject, "onupdate", "bgalpha"
		));
	}

	public void ShowTutorial(){
		Debug.Log ("SHOW TutORIAL "+tutPage);
		// Every arrow is hidden first so only the current page's arrow is visible.
		PfeilPegel.SetActive (false);
		PfeilInfoleiste.SetActive (false);
		PfeilPegel2.SetActive (false);
		if (GameStats.getStat ("tutorial_main") == "0" && tutPage == -1) {
			MainGameLogic.ToggleMap (false);
			TutorialAusblender.SetActive (true);
			iTween.ValueTo (TutorialAusblender, iTween.Hash (
				"from", 0, 
				"to", 0.6f, 
				"time", 4.0f, 
				"delay", 0.0f,
				"easeType", iTween.EaseType.easeOutQuart,
				"onupdatetarget", gameObject, "onupdate", "bgalpha"
			));
			PopupManager.ShowPopupMulti ("welcome", "", "", Dialogs.Tutorial ["tutAsk"], Dialogs.General ["yes"], Dialogs.General ["no"]);

		}

		// At -1 none of these page checks match, so only the ask popup appears.
		if (tutPage == 0)
			PopupManager.ShowTutorial ("welcome", 	Dialogs.Tutorial ["tut1_en"], Dialogs.General["more"], 0);
		if (tutPage == 1)
			PopupManager.ShowTutorial ("welcome", 	Dialogs.Tutorial ["tut2_te"], Dialogs.General["more"], 1);
		if (tutPage == 2) {
			PopupManager.ShowTutorial ("welcome", 	Dialogs.Tutorial ["tut3_en"], Dialogs.General["more"], 0);
			PfeilPegel.SetActive (true);
		}
		if (tutPage == 3) {
			PopupManager.ShowTutorial ("welcome", 	Dialogs.Tutorial ["tut4_en"], Dialogs.General["more"], 0);
			PfeilPegel.SetActive (true);
		}
		if (tutPage == 4) {
			PopupManager.ShowTutorial ("welcome", 	Dialogs.Tutorial ["tut5_te"], Dialogs.General["more"], 1);
			MainGameLogic.ShowSteam (3);
		}
		if (tutPage == 5)
			PopupManager.ShowTutorial ("welcome", 	Dialogs.Tutorial ["tut6_en"], Dialogs.General["more"], 0);
		if (tutPage == 6)
			PopupManager.ShowTutorial ("welcome", 	Dialogs.Tutorial ["tut7_te"], Dialogs.General["more"], 1);
		if (tutPage == 7) {
			PopupManager.ShowTutorial ("welcome", 	Dialogs.Tutorial ["tut8_en"], Dialogs.General["more"], 0);
			PfeilInfoleiste.SetActive (true);
		}
		if (tutPage == 8) {
			PopupManager.ShowTutorial ("welcome", 	Dialogs.Tutorial ["tut9_te"], Dialogs.General["more"], 1);
			PfeilInfoleiste.SetActive (true);
		}
		if (tutPage == 9) {
			PopupManager.ShowTutorial ("welcome", 	Dialogs.Tutorial ["tut10_en"], Dialogs.General["more"], 0);
			PfeilPegel2.SetActive (true);
		}
		// Marking "tutorial_main" as "1" keeps the ask branch from running again; the backdrop
		// then fades out.
		if (tutPage == 10){
			PopupManager.ShowTutorial ("welcome", 	Dialogs.Tutorial ["tut11_te"], Dialogs.General["ok"], 1);
			GameStats.setStat ("tutorial_main", "1");
			fadeOutBg ();
		}

	
	}

	/// <summary>
	/// Example: at page 10 the counter becomes 11, which is above 10, so MainGameLogic is told the
	/// tutorial finished and true is returned; otherwise the new page is drawn and false is
	/// returned.
	/// </summary>
	public bool TutNextPage(){
		tutPage++;
		if (tutPage > tutPageCount) {
			MainGameLogic.finishStartTutorial ();
			return true;
		} else {
			ShowTutorial ();
			return false;
		}					
	}

	public void CheckTutorial(){

		// Invariant culture makes a value such as "90.5" parse the same on any system locale.
		float sd 	= float.Parse (GameStats.getStat ("suchtdruck"), CultureInfo.InvariantCulture);
		int	warnGO 	= int.Parse (GameStats.getStat ("tutorial_warnGameOver"));
		int spiele 	= int.Parse (GameStats.getStat ("gspiele"));
		int warnGa 	= int.Parse (GameStats.getStat ("tutorial_warnGambling"));

		// The warning waits while another popup is open and is retried on a later call; once its
		// flag is set it never repeats.
		if (sd >= 90 && warnGO == 0 && !MainGameLogic.popupIsOpen) {
			Debug.Log ("---> t_hour: "+int.Parse(GameStats.getStat ("t_hour")));
			Debug.Log ("---> t_minute: "+int.Parse(GameStats.getStat ("t_minute")));

			// Example: hour 0 and minute 3 pass, while minute 2 does not.
			if (int.Parse (GameStats.getStat ("t_hour")) < 24 && int.Parse(GameStats.getStat ("t_minute")) > 2) {	// warnung nur auch erst nach einer bestimmte zeit spielens
				GameStats.setStat ("tutorial_warnGameOver", "1");
				PopupManager.ShowTutorial ("gameover", Dialogs.Tutorial ["tut_druck"], Dialogs.General ["meh"], 0);
			}
		}

		// The flag is set right away, so calls made during the 3 second delay do not schedule a
		// second warning.
		if (spiele == 1 && warnGa == 0) {
			GameStats.setStat ("tutorial_warnGambling", "1");
			Invoke ("warnFirstGamble",3.0f);
		}
	}

	public void showTut(string tutTitle){
		int warnGO 	= int.Parse (GameStats.getStat ("tutorial_warnGameOver"));
		int warnGa 	= int.Parse (GameStats.getStat ("tutorial_warnGambling"));

		// The opt-out covers only the map, park and job popups; "gamble2" below is shown
		// regardless.
		if (GameStats.getStat ("tutorial_optout") == "0") {
			if (tutTitle == "map")
				PopupManager.ShowTutorial ("xtratut", Dialogs.Tutorial ["tut_map"], Dialogs.General["ok"], 0);

			if (tutTitle == "park1")
				PopupManager.ShowTutorial ("tutpark1", Dialogs.Tutorial ["tut_park1"], Dialogs.General["more"], 0);
			if (tutTitle == "park2")
				PopupManager.ShowTutorial ("tutpark2", Dialogs.Tutorial ["tut_park2"], Dialogs.General["ok"], 1);

			if (tutTitle == "job1")
				PopupManager.ShowTutorial ("tutjob1", Dialogs.Tutorial ["tut_job1"], Dialogs.General["more"], 0);
			if (tutTitle == "job2")
				PopupManager.ShowTutorial ("tutjob2", Dialogs.Tutorial ["tut_job2"], Dialogs.General["ok"], 1);
		}

		if (tutTitle == "gamble2")
			PopupManager.ShowTutorial ("gamble2", Dialogs.Tutorial ["tut_firstgamble2"], Dialogs.General["ok"], 1);
	}

	/// <summary>
	/// Invoked by name from CheckTutorial three seconds after the first game is counted.
	/// </summary>
	void warnFirstGamble(){
		PopupManager.ShowTutorial ("xtratut", Dialogs.Tutorial ["tut_firstgamble1"], Dialogs.General["more"], 0);
	}


}
