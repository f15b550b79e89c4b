/*
 * Builds the game's popups, job-minigame timer and full-screen animations from prefabs. Most Show
 * methods pack their texts into a string dictionary with fixed keys, instantiate a prefab at the
 * origin on layer 10, parent it under the object tagged "Canvas" and pass the dictionary to that
 * prefab's control component. Start resolves the sibling components, so it must run before any
 * Show call. The job flow holds state between calls: ShowPopupJob starts a clock, a minigame and a
 * one-second countdown, and showJobResult ends them and reports the pay.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


public class PopupManager : MonoBehaviour {

	private MainGameLogic MainGameLogic;
	private GameStats GameStats;
	private Actions Actions;
	private Dialogs Dialogs;
	private Splayer Splayer;

    /// <summary>
    /// Length of a job minigame in seconds; both the GameClock and the countdown start from it.
    /// </summary>
    public int jobTimeInSeconds = 30;
    /// <summary>
    /// Title and dialog key of the running job, kept from ShowPopupJob until showJobResult uses
    /// them to stop the right minigame and pick its text.
    /// </summary>
    private string tmpJobTitle;
    private string tmpJobMessage;
    public GameObject GameClock;
    /// <summary>
    /// Seconds left in the running job; countdownTimer lowers it by one per tick.
    /// </summary>
    private int minigameRemainingTime;

    //PopUp Prefabs
    [Header("POPUP PREFABS")]
    public GameObject PopupPrefab;
	public GameObject PopupPhonecall;
	public GameObject PopupMultiPrefab;
	public GameObject PopupGamblePrefab;
    public GameObject PopupJobPrefab;
    public GameObject PopupMinigamePrefab;
    public GameObject PopupTutorialPrefab;
    public GameObject PopupWardrobe;

    //Animation Prefabs
    [Header("ANIMATION PREFABS")]
	public GameObject AnimationAutomat;
	public GameObject AnimationRoulette;
	public GameObject AnimationPoker;
	public GameObject AnimationFighter;
	public GameObject AnimationKicker;
	public GameObject AnimationNacht;
	public GameObject AnimationBerater;
	public GameObject AnimationKlettern;
    public GameObject AnimationJob;

    public GameObject TutorialAusblender;

	// Use this for initialization
	void Start () {
		// All five components are looked up on this same GameObject, so they must sit beside
		// PopupManager.
		MainGameLogic = GetComponent<MainGameLogic>();
		GameStats = GetComponent<GameStats>();
		Actions = GetComponent<Actions>();
		Dialogs = GetComponent<Dialogs>();
		Splayer = GetComponent<Splayer>();
	}

	public void ShowPopup (string title, string message, string btnText) {
		// Only the message gets the player-name replacement; the title and button text are used as
		// given.
		Dialogs.replacePlayerName(ref message);
		Dictionary <string,string> thisPopUp = new Dictionary <string,string>();
		thisPopUp.Add ("title",title);
		thisPopUp.Add ("message",message);
		thisPopUp.Add ("btnText",btnText);
		GameObject PopupClone = Instantiate (PopupPrefab, new Vector3(0,0,0),Quaternion.identity) as GameObject;
		PopupClone.layer = 10;
		// Passing false keeps the prefab's local layout rather than its world position when it is
		// moved under the canvas.
		PopupClone.transform.SetParent( GameObject.FindGameObjectWithTag("Canvas").transform, false );
		PopupClone.GetComponent<PopupControl>().Init(thisPopUp);

	}

	public void ShowPopupMulti (string name, string desc, string title, string message, string a1, string a2) {

		// The name replacement and the dictionary are built before the Hengst check, so on the
		// early return they are discarded.
		Dialogs.replacePlayerName(ref message);
        Dictionary<string,string> thisPopUp = new Dictionary <string,string>();
		thisPopUp.Add ("name",name);
		thisPopUp.Add ("description",desc);
		thisPopUp.Add ("title",title);
		thisPopUp.Add ("message",message);
		thisPopUp.Add ("answer1",a1);
		thisPopUp.Add ("answer2",a2);

		// When status_hengst parses to 1, a plain one-button popup with the text "visit_knast"
		// replaces the choice popup; int.Parse throws if the stat is not a number.
		if (name == "Hengst") {
			int statusInt = int.Parse(GameStats.getStat("status_hengst"));
			if (statusInt == 1) {
				ShowPopup("Hengst", "visit_knast", Dialogs.General["ok"]);
				return;
			}

		}
		GameObject PopupClone = Instantiate (PopupMultiPrefab, new Vector3(0,0,0),Quaternion.identity) as GameObject;
		PopupClone.layer = 10;
		PopupClone.transform.SetParent( GameObject.FindGameObjectWithTag("Canvas").transform, false );
		PopupClone.GetComponent<PopupMultiControl>().Init(thisPopUp);
	}

	public void showPopupUrl (string theURL) {
		// Reuses the two-answer prefab as a yes/no prompt, with the URL looked up in Dialogs.Urls
		// and carried in the description slot.
		Dictionary <string,string> thisPopUp = new Dictionary <string,string>();
		thisPopUp.Add ("name","Webbrowser");
		thisPopUp.Add ("description",Dialogs.Urls[theURL]);
		thisPopUp.Add ("title","WEB BROWSER");
		thisPopUp.Add ("message",Dialogs.General["askurl"]);
		thisPopUp.Add ("answer1",Dialogs.General["yes"]);
		thisPopUp.Add ("answer2",Dialogs.General["no"]);

		GameObject PopupClone = Instantiate (PopupMultiPrefab, new Vector3(0,0,0),Quaternion.identity) as GameObject;
		PopupClone.layer = 10;
		PopupClone.transform.SetParent( GameObject.FindGameObjectWithTag("Canvas").transform, false );
		PopupClone.GetComponent<PopupMultiControl>().Init(thisPopUp);
		
	}

	public void ShowPopupGamble(string gambleType) {
		// The hour is parsed for every gamble type, so t_hour must hold a number even when the
		// type is not streetfight.
		int h = int.Parse(GameStats.getStat("t_hour"));
		// With status_hengst "0", streetfight is refused before hour 21: the day text shows below
		// 18 and the evening text from 18 to 20, so hour 19 gives the evening text. With "1" it is
		// always refused, and any other type or status goes straight to the gamble popup.
		if (gambleType == "streetfight" && GameStats.getStat("status_hengst") == "0") {
			if (h < 18) {
				ShowPopup ("Streetfight", "streetfight_day", Dialogs.General["ok"]);
				return;
			} else if (h < 21) {
				ShowPopup ("Streetfight", "streetfight_evening", Dialogs.General["ok"]);
				return;
			}
		} else if (gambleType == "streetfight" && GameStats.getStat("status_hengst") == "1") {
			ShowPopup ("Streetfight", "streetfight_nope", Dialogs.General["ok"]);
			return;
		}
		GameObject PopupClone = Instantiate (PopupGamblePrefab, new Vector3(0,0,0),Quaternion.identity) as GameObject;
		PopupClone.layer = 10;
		PopupClone.transform.SetParent( GameObject.FindGameObjectWithTag("Canvas").transform, false );
		PopupClone.GetComponent<PopupGambleControl>().Init(gambleType);

	}

	public void ShowPopupJob(string title, string message) {
        // A job can only start before hour 12; the later branch uses the jobToday stat to pick its
        // refusal text.
        if (int.Parse(GameStats.getStat("t_hour")) < 12)
        {
            // The clock starts first, then the message key picks the minigame: karriere1 to
            // karriere5 activate JobMinigames[0] to [4], each with its own component type; any
            // other key starts only the clock and the countdown.
            GameClock.SetActive(true);
            GameClock.GetComponent<GameTimer>().resetClock();
            GameClock.GetComponent<GameTimer>().startClock(jobTimeInSeconds);

            //Minigame starten!
            if (message == "karriere1")
            {
                MainGameLogic.JobMinigames[0].SetActive(true);
                MainGameLogic.JobMinigames[0].GetComponent<JobRegale>().StartGame();
            }
            if (message == "karriere2")
            {
                MainGameLogic.JobMinigames[1].SetActive(true);
                MainGameLogic.JobMinigames[1].GetComponent<JobKassierer>().StartGame();
            }
            if (message == "karriere3")
            {
                MainGameLogic.JobMinigames[2].SetActive(true);
                MainGameLogic.JobMinigames[2].GetComponent<JobDetektiv>().StartGame();
            }
            if (message == "karriere4")
            {
                MainGameLogic.JobMinigames[3].SetActive(true);
                MainGameLogic.JobMinigames[3].GetComponent<JobStellv>().StartGame();
            }
            if (message == "karriere5")
            {
                MainGameLogic.JobMinigames[4].SetActive(true);
                MainGameLogic.JobMinigames[4].GetComponent<JobLeiter>().StartGame();
            }

            tmpJobTitle = title;
            tmpJobMessage = message;

            // The first tick comes one second later, so setting the remaining time on the next
            // line is still in time; with 30 seconds, the 30th tick reaches 0 and ends the job.
            InvokeRepeating("countdownTimer", 1F, 1F);
            minigameRemainingTime = jobTimeInSeconds;

            //Charakter verstecken
            MainGameLogic.HideLocations();
        }
        else
        {
            // From hour 12 on, jobToday "0" shows the already-worked text and any other value
            // shows the too-late text.
            if (GameStats.getStat("jobToday") == "0")
            {
                ShowPopup("Job", Dialogs.Job["schonGearbeitet"], Dialogs.General["ok"]);
            }
            else
            {
                ShowPopup("Job", Dialogs.Job["zuSpaet"], Dialogs.General["meh"]);
            }
        }
    }

    public void countdownTimer()
    {
        // Ticks once a second and mirrors the count onto the clock's text; at 0 it cancels itself
        // before calling showJobResult, so that call sees no running countdown and pays no bonus.
        minigameRemainingTime--;
        GameClock.GetComponent<GameTimer>().CountdownText.text = minigameRemainingTime.ToString();
        if (minigameRemainingTime == 0)
        {
            CancelInvoke("countdownTimer");
            showJobResult();
        }
    }

    public void showJobResult()
    {
        // Pay comes from Actions.dailywork; only the speed bonus is added to the geld stat here.
        int earn = Actions.dailywork();
        float bonus = 0f;

        // A countdown that is still running means the job ended before time ran out, which earns
        // 25% extra rounded down: an earn of 50 gives a bonus of 12.5, so 12 is added to geld and
        // the shown pay becomes 62.
        if (IsInvoking("countdownTimer")) {
            //bonus für fertigstellung bevor die zeit abgelaufen ist:
            CancelInvoke("countdownTimer");
            bonus = earn * 0.25f;
            earn = earn + Mathf.FloorToInt(bonus);
            GameStats.setStat("geld", (int.Parse(GameStats.getStat("geld")) + Mathf.FloorToInt(bonus)).ToString());
        }
        
        GameClock.GetComponent<GameTimer>().stopClock();
        GameClock.SetActive(false);
        // Read after dailywork, so any change that call makes to karriere is already seen by the
        // checks below.
        int karriere = int.Parse(GameStats.getStat("karriere"));

        // Ends the minigame started for the stored key, using the same index and component mapping
        // as ShowPopupJob.
        if (tmpJobMessage == "karriere1") {
            MainGameLogic.JobMinigames[0].GetComponent<JobRegale>().gameOver();
        }
        if (tmpJobMessage == "karriere2") {
            MainGameLogic.JobMinigames[1].GetComponent<JobKassierer>().gameOver();
        }
        if (tmpJobMessage == "karriere3") {
            MainGameLogic.JobMinigames[2].GetComponent<JobDetektiv>().gameOver();
        }
        if (tmpJobMessage == "karriere4") {
            MainGameLogic.JobMinigames[3].GetComponent<JobStellv>().gameOver();
        }
        if (tmpJobMessage == "karriere5") {
            MainGameLogic.JobMinigames[4].GetComponent<JobLeiter>().gameOver();
        }

        string finishMessage = Dialogs.Job[tmpJobMessage];
        // The bonus line shows the floored amount and also triggers Actions.bling.
        if (bonus > 0) {
            finishMessage = finishMessage + "\n" + Mathf.FloorToInt(bonus) + "€ Bonus für Schnelligkeit!";
            Actions.bling();
        }

        // Karriere values 2, 4, 6 and 8 each append a promotion text; other values add nothing.
        if (karriere == 2)
        {
            finishMessage += Dialogs.Job["karriereUpKasse"];
        }
        if (karriere == 4)
        {
            finishMessage += Dialogs.Job["karriereUpDetektiv"];
        }
        if (karriere == 6)
        {
            finishMessage += Dialogs.Job["karriereUpStellv"];
        }
        if (karriere == 8)
        {
            finishMessage += Dialogs.Job["karriereUpLeiter"];
        }
        MainGameLogic.GotoLocation(1);

        Dictionary<string, string> thisPopUp = new Dictionary<string, string>();
        thisPopUp.Add("title", tmpJobTitle);
        thisPopUp.Add("message", finishMessage);
        thisPopUp.Add("btnText", "Geld verdient: " + earn.ToString() +"€");
        
        GameObject PopupClone = Instantiate(PopupPrefab, new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
        PopupClone.layer = 10;
        PopupClone.transform.SetParent(GameObject.FindGameObjectWithTag("Canvas").transform, false);
        PopupClone.GetComponent<PopupControl>().Init(thisPopUp);
    }

    public void ShowPopupMinigame(string title, string message, string btnText)
    {
        Dictionary<string, string> thisPopUp = new Dictionary<string, string>();
        thisPopUp.Add("title", title);
        thisPopUp.Add("message", message);
        thisPopUp.Add("btnText", btnText);

        GameObject PopupClone = Instantiate(PopupMinigamePrefab, new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
        PopupClone.layer = 10;
        PopupClone.transform.SetParent(GameObject.FindGameObjectWithTag("Canvas").transform, false);
        PopupClone.GetComponent<PopupMinigameControl>().Init(thisPopUp);
    }

    public void ShowTutorial(string title, string message, string btnText, int et = 0)
    {
        Dialogs.replacePlayerName(ref message);
        Dictionary<string, string> thisPopUp = new Dictionary<string, string>();
        thisPopUp.Add("title", title);
        thisPopUp.Add("message", message);
        thisPopUp.Add("btnText", btnText);
        thisPopUp.Add("engelTeufel", et.ToString());

        GameObject PopupClone = Instantiate(PopupTutorialPrefab, new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
        // Tutorials go on layer 12 instead of 10; et reaches the control as a string under
        // "engelTeufel".
        PopupClone.layer = 12;
        PopupClone.transform.SetParent(GameObject.FindGameObjectWithTag("Canvas").transform, false);
        PopupClone.GetComponent<PopupTutorialControl>().Init(thisPopUp);
    }

    /// <summary>
    /// Plays Splayer action 4 before building the popup; param defaults to "none" and is passed
    /// through under "param".
    /// </summary>
    public void ShowPhoneCall (string title, string message, string btnText, string param = "none") {
        Splayer.PlayAction(4); // hört, wer anruft
        Dialogs.replacePlayerName(ref message);
		Dictionary <string,string> thisPopUp = new Dictionary <string,string>();
		thisPopUp.Add ("title",title);
		thisPopUp.Add ("message",message);
		thisPopUp.Add ("btnText",btnText);
		thisPopUp.Add ("param",param);
		GameObject PopupClone = Instantiate (PopupPhonecall, new Vector3(0,0,0),Quaternion.identity) as GameObject;
		PopupClone.layer = 10;
		PopupClone.transform.SetParent( GameObject.FindGameObjectWithTag("Canvas").transform, false );
		PopupClone.GetComponent<PopupPhoneControl>().Init(thisPopUp);

	}
	/// <summary>
	/// Picks one animation prefab by exact name, and an unknown name does nothing. Automat,
	/// roulette and poker receive both winning and reingewinn, streetfight receives only
	/// reingewinn, and berater, kicker and klettern receive neither. Nacht also runs bgblende(3).
	/// </summary>
	public void ShowAnimation(string aniName, bool winning, int reingewinn = 0) {
		if (aniName == "automat") {
			GameObject PopupClone = Instantiate (AnimationAutomat, new Vector3(0,0,0),Quaternion.identity) as GameObject;
			PopupClone.layer = 10;
			PopupClone.transform.SetParent( GameObject.FindGameObjectWithTag("Canvas").transform, false );
			PopupClone.GetComponent<PopAutomat>().StartGamble(winning, reingewinn);
		}
		if (aniName == "roulette") {
			GameObject PopupClone = Instantiate (AnimationRoulette, new Vector3(0,0,0),Quaternion.identity) as GameObject;
			PopupClone.layer = 10;
			PopupClone.transform.SetParent( GameObject.FindGameObjectWithTag("Canvas").transform, false );
			PopupClone.GetComponent<PopRoulette>().StartGamble(winning, reingewinn);
		}
		if (aniName == "poker") {
			GameObject PopupClone = Instantiate (AnimationPoker, new Vector3(0,0,0),Quaternion.identity) as GameObject;
			PopupClone.layer = 10;
			PopupClone.transform.SetParent( GameObject.FindGameObjectWithTag("Canvas").transform, false );
			PopupClone.GetComponent<PopPoker>().StartGamble(winning, reingewinn);
		}
		if (aniName == "streetfight") {
			GameObject PopupClone = Instantiate (AnimationFighter, new Vector3(0,0,0),Quaternion.identity) as GameObject;
			PopupClone.layer = 10;
			PopupClone.transform.SetParent( GameObject.FindGameObjectWithTag("Canvas").transform, false );
			PopupClone.GetComponent<PopFighter>().StartGamble(reingewinn);
		}
		if (aniName == "berater") {
			GameObject PopupClone = Instantiate (AnimationBerater, new Vector3(0,0,0),Quaternion.identity) as GameObject;
			PopupClone.layer = 10;
			PopupClone.transform.SetParent( GameObject.FindGameObjectWithTag("Canvas").transform, false );
		}
		if (aniName == "kicker") {
			GameObject PopupClone = Instantiate (AnimationKicker, new Vector3(0,0,0),Quaternion.identity) as GameObject;
			PopupClone.layer = 10;
			PopupClone.transform.SetParent( GameObject.FindGameObjectWithTag("Canvas").transform, false );
		}
		if (aniName == "klettern") {
			GameObject PopupClone = Instantiate (AnimationKlettern, new Vector3(0,0,0),Quaternion.identity) as GameObject;
			PopupClone.layer = 10;
			PopupClone.transform.SetParent( GameObject.FindGameObjectWithTag("Canvas").transform, false );
		}
		if (aniName == "nacht") {
			GameObject PopupClone = Instantiate (AnimationNacht, new Vector3(0,0,0),Quaternion.identity) as GameObject;
			PopupClone.layer = 10;
			PopupClone.transform.SetParent( GameObject.FindGameObjectWithTag("Canvas").transform, false );
			bgblende(3);
		}

	}

	public void ShowPopupWardrobe()
	{
		PopupWardrobe.SetActive(true);
	}

	public void HidePopupWardrobe()
	{
		PopupWardrobe.SetActive(false);
	}
	/// <summary>
	/// Fades the overlay from transparent to opaque over the absolute value of the argument. A
	/// value of 0 or more also schedules fadeOutBg that long plus 0.1 s later, so bgblende(3) fades
	/// in for 3 s and starts fading out at 3.1 s. A negative value fades in and stays.
	/// </summary>
	public void bgblende (float fadeOutAfterSeconds = 0) {
		TutorialAusblender.SetActive(true);
		// Alpha is reset first, so a repeated call starts from transparent rather than from where
		// a previous fade stopped.
		bgalpha(0);
		iTween.ValueTo(TutorialAusblender, iTween.Hash(
			"from",0,
			"to",1f,
			"time",Mathf.Abs(fadeOutAfterSeconds),
			"delay",0f,
			"easeType",iTween.EaseType.easeOutQuart,
			"onupdatetarget",this.gameObject,
			"onupdate","bgalpha"
		));
		if (fadeOutAfterSeconds >=0) {
			Invoke("fadeOutBg",fadeOutAfterSeconds+0.1f);
		}
	}
	/// <summary>
	/// iTween calls this by name through onupdate on this object, so renaming it breaks both fades.
	/// </summary>
	private void bgalpha (float al) {
		TutorialAusblender.GetComponent<CanvasRenderer>().SetAlpha(al);
	}
	
	public void fadeOutBg () {
		// Stops any fade-in still running on the overlay so two tweens don't both set alpha, then
		// fades from 1 to 0 over one second; the overlay stays active afterwards.
		iTween.Stop(TutorialAusblender);
		iTween.ValueTo(TutorialAusblender, iTween.Hash(
			"from",1f,
			"to",0,
			"time",1f,
			"delay",0f,
			"easeType",iTween.EaseType.easeOutQuart,
			"onupdatetarget",this.gameObject,
			"onupdate","bgalpha"
		));
		
	}
}
