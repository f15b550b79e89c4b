/*
 * Holds all game state as string pairs in GameStatDB, plus a top-three highscore table in
 * TopScores, and stores both through PreviewLabs.PlayerPrefs under the same key names. Start
 * builds the key set with initStats, writes start values with resetStats, then overlays saved
 * values with loadStats, so only keys already in GameStatDB are ever loaded. Other components read
 * and write values through getStat and setStat and parse numbers themselves. newGame rebuilds the
 * defaults and saves them over any stored game. The highscore methods re-read saved scores before
 * showing or changing them.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GameStats: MonoBehaviour
{
    
    /// <summary>
    /// Every value is a string, and callers parse numeric stats, so values must stay in a parsable
    /// form such as "25" or "50.0".
    /// </summary>
    public Dictionary<string, string> GameStatDB = new Dictionary<string, string>();

    public Dictionary<string, string> TopScores = new Dictionary<string, string>();

    [Header("Highscores")]
    public Text name1;
    public Text score1;
    public Text name2;
    public Text score2;
    public Text name3;
    public Text score3;

    [Header("Vars Setup")]
    public string powerCost;
    public string kletterCost;
    public string kickerCost;

    // Start is called before the first frame update
    void Start()
    {
    
        // Order matters: initStats uses Add, which throws on a key that already exists, so it
        // needs an empty dictionary; resetStats and loadStats only assign.
        initStats();
        resetStats();
        loadStats();

        // Fallback values for the PlayerPrefs lookups when no highscore has been saved yet.
        TopScores.Add("topPlayer1", "Tonto");
        TopScores.Add("topPlayer2", "Tonto");
        TopScores.Add("topPlayer3", "Tonto");
        TopScores.Add("topScore1", "0");
        TopScores.Add("topScore2", "0");
        TopScores.Add("topScore3", "0");

        showTopScores();
    }

    /// <summary>
    /// Creates every key with a placeholder value. Whatever keys exist here are what saveStats
    /// writes and loadStats reads, so a new stat belongs here and also needs its start value in
    /// resetStats.
    /// </summary>
    private void initStats()
    {
        GameStatDB.Add("player_name", "Tonto");
        GameStatDB.Add("geld", "0");
        GameStatDB.Add("score", "0");
        GameStatDB.Add("geld_eingesetzt", "0");
        GameStatDB.Add("geld_gewonnen", "0");
        GameStatDB.Add("geld_verloren", "0");
        GameStatDB.Add("suchtdruck", "0");
        GameStatDB.Add("suchtdruckProTick", "0");
        GameStatDB.Add("beratungen", "1");
        GameStatDB.Add("beratungToday", "0");
        GameStatDB.Add("jobHourlyWage", "0");
        GameStatDB.Add("jobToday", "0");
        GameStatDB.Add("selbsttests", "1");
        GameStatDB.Add("selbsttestToday", "2");
        GameStatDB.Add("selbsttestAntwortJa", "0");
        GameStatDB.Add("mariusActionToday", "0");
        GameStatDB.Add("mariusMissionStarted", "0");
        GameStatDB.Add("rahimActionToday", "0");
        GameStatDB.Add("t_day", "0");
        GameStatDB.Add("t_hour", "0");
        GameStatDB.Add("t_minute", "0");
        GameStatDB.Add("schulden_strom", "1");
        GameStatDB.Add("schulden_marius", "0");
        GameStatDB.Add("schulden_rahim", "0");
        GameStatDB.Add("schulden_hengst", "1000");
        GameStatDB.Add("status_hengst", "0");
        GameStatDB.Add("level_11meter", "0");
        GameStatDB.Add("level_skater", "0");
        GameStatDB.Add("gspiele", "0");
        GameStatDB.Add("gspiele_gewonnen", "0");
        GameStatDB.Add("gspiele_verloren", "0");
        GameStatDB.Add("karriere", "0");
        GameStatDB.Add("blog_gestartet", "0");
        GameStatDB.Add("blog", "1");
        GameStatDB.Add("allowBlogToday", "0");
        GameStatDB.Add("barkeeperTalk", "0");
        GameStatDB.Add("barkeeperPoker", "0");
        GameStatDB.Add("gamerunning", "0");

        GameStatDB.Add("costPower", "0");
        GameStatDB.Add("costKletterpark", "0");
        GameStatDB.Add("costKicker", "0");

        GameStatDB.Add("minAutomat", "0");
        GameStatDB.Add("maxAutomat", "0");
        GameStatDB.Add("effAutomat", "0");

        GameStatDB.Add("minOnline", "0");
        GameStatDB.Add("maxOnline", "0");
        GameStatDB.Add("effOnline", "0");

        GameStatDB.Add("minPoker", "0");
        GameStatDB.Add("maxPoker", "0");
        GameStatDB.Add("effPoker", "0");

        GameStatDB.Add("minBlackjack", "0");
        GameStatDB.Add("maxBlackjack", "0");
        GameStatDB.Add("effBlackjack", "0");

        GameStatDB.Add("minRoulette", "0");
        GameStatDB.Add("maxRoulette", "0");
        GameStatDB.Add("effRoulette", "0");

        GameStatDB.Add("minStreetfight", "0");
        GameStatDB.Add("maxStreetfight", "0");
        GameStatDB.Add("effStreetfight", "0");

        GameStatDB.Add("tutorial_optout", "0");
        GameStatDB.Add("tutorial_main", "0");
        GameStatDB.Add("tutorial_map", "0");
        GameStatDB.Add("tutorial_park", "0");
        GameStatDB.Add("tutorial_job", "0");
        GameStatDB.Add("tutorial_warnGameOver", "0");
        GameStatDB.Add("tutorial_warnGambling", "0");
        GameStatDB.Add("tutorial_warnSuperGambling", "0");

        GameStatDB.Add("extracards", "0");
        GameStatDB.Add("durchgespielt", "1");

        GameStatDB.Add("gameEnd_jennyCalled", "0");
        GameStatDB.Add("gameEnd_mariusCalled", "0");
        GameStatDB.Add("gameEnd_bad", "0");
    }
    /// <summary>
    /// Assigns start-of-game values. Keys not listed here, such as gspiele_verloren, keep the value
    /// set by initStats.
    /// </summary>
    private void resetStats()
    {
        GameStatDB["player_name"] = "Tonto";
        GameStatDB["geld"] = "25";
        GameStatDB["score"] = "0";
        GameStatDB["geld_gewonnen"] = "0";
        GameStatDB["geld_verloren"] = "0";
        GameStatDB["geld_eingesetzt"] = "0";
        GameStatDB["suchtdruck"] = "50.0";
        GameStatDB["suchtdruckProTick"] = "0.1";
        GameStatDB["beratungen"] = "1";
        GameStatDB["beratungToday"] = "1";
        GameStatDB["jobHourlyWage"] = "5";
        GameStatDB["jobToday"] = "1";
        GameStatDB["selbsttests"] = "1";
        GameStatDB["selbsttestToday"] = "2";
        GameStatDB["selbsttestAntwortJa"] = "0";
        GameStatDB["mariusActionToday"] = "1";
        GameStatDB["mariusMissionStarted"] = "0";
        GameStatDB["rahimActionToday"] = "1";
        GameStatDB["t_day"] = "1";
        GameStatDB["t_hour"] = "7";
        GameStatDB["t_minute"] = "0";
        GameStatDB["schulden_strom"] = "1";
        GameStatDB["schulden_marius"] = "0";      
        GameStatDB["schulden_rahim"] = "0";
        GameStatDB["schulden_hengst"] = "1000";
        GameStatDB["status_hengst"] = "0";
        GameStatDB["level_11meter"] = "1";
        GameStatDB["level_skater"] = "1";
        GameStatDB["gspiele"] = "0";
        GameStatDB["gspiele_gewonnen"] = "0";
        GameStatDB["karriere"] = "0";
        GameStatDB["blog_gestartet"] = "0";
        GameStatDB["blog"] = "1";
        GameStatDB["allowBlogToday"] = "0";
        GameStatDB["barkeeperTalk"] = "0";
        GameStatDB["barkeeperPoker"] = "0";
        GameStatDB["gamerunning"] = "0";

        // Cost values come from the inspector fields rather than fixed strings.
        GameStatDB["costPower"] = powerCost;
        GameStatDB["costKletterpark"] = kletterCost;
        GameStatDB["costKicker"] = kickerCost;

        GameStatDB["minAutomat"] = "1";
        GameStatDB["maxAutomat"] = "15";
        GameStatDB["effAutomat"] = "50";

        GameStatDB["minOnline"] = "5";
        GameStatDB["maxOnline"] = "100";
        GameStatDB["effOnline"] = "25";

        GameStatDB["minPoker"] = "50";
        GameStatDB["maxPoker"] = "500";
        GameStatDB["effPoker"] = "40";

        GameStatDB["minBlackjack"] = "25";
        GameStatDB["maxBlackjack"] = "250";
        GameStatDB["effBlackjack"] = "25";

        GameStatDB["minRoulette"] = "50";
        GameStatDB["maxRoulette"] = "1000";
        GameStatDB["effRoulette"] = "25";

        GameStatDB["minStreetfight"] = "100";
        GameStatDB["maxStreetfight"] = "1000";
        GameStatDB["effStreetfight"] = "50";

        GameStatDB["tutorial_optout"] = "0";
        GameStatDB["tutorial_main"] = "0";
        GameStatDB["tutorial_map"] = "0";
        GameStatDB["tutorial_park"] = "0";
        GameStatDB["tutorial_job"] = "0";
        GameStatDB["tutorial_warnGameOver"] = "0";
        GameStatDB["tutorial_warnGambling"] = "0";
        GameStatDB["tutorial_warnSuperGambling"] = "0";

        GameStatDB["extracards"] = "0";
        GameStatDB["durchgespielt"] = "1";

        GameStatDB["gameEnd_jennyCalled"] = "0";
        GameStatDB["gameEnd_mariusCalled"] = "0";
        GameStatDB["gameEnd_bad"] = "0";
    }
    /// <summary>
    /// Returns the stored string. For an unknown key, the KeyNotFoundException is caught and an
    /// error text is returned instead, so a caller that parses the result fails at its parse, not
    /// here.
    /// </summary>
    public string getStat(string theStat)
    {
        try
        {
            return GameStatDB[theStat];
        }
        catch (Exception error)
        {
            return "ERROR - no stat with name '" + theStat + "' found (" + error + ")";
        }
    }
    /// <summary>
    /// Assigning through the indexer adds a missing key, so an unknown name creates a new stat.
    /// False is returned only when the indexer throws, as with a null name.
    /// </summary>
    public bool setStat(string theStat, string theNewValue)
    {
        // Only writes to these four stats are logged; other keys are set silently.
        if (theStat == "geld_eingesetzt" || theStat == "gspiele" || theStat == "geld_gewonnen" || theStat == "blog")
        {
            Debug.Log("SAVING - - - -> " + theStat + " : " + theNewValue);
        }
        
        bool mySuccess = false;
        try
        {
            GameStatDB[theStat] = theNewValue;
            mySuccess = true;
        }
        catch (Exception error)
        {
            Debug.LogError("ERROR - no stat with name '" + theStat + "' found (" + error + ")");
        }
        return mySuccess;
    }
    /// <summary>
    /// Clear must come before initStats because Add throws on existing keys. The defaults are then
    /// saved at once, replacing any stored game.
    /// </summary>
    public void newGame()
    {
        GameStatDB.Clear();
        initStats();
        resetStats();
        saveStats();

    }
    /// <summary>
    /// Marks a game as in progress and saves the whole dictionary with that flag.
    /// </summary>
    public void saveRunning()
    {
        GameStatDB["gamerunning"] = "1";
        saveStats();
    }
    public void saveStats()
    {
        // Each stat is stored under its own key name; Flush then commits all pending values
        // together.
        foreach (KeyValuePair<string, string> item in GameStatDB)
        {
            PreviewLabs.PlayerPrefs.SetString(item.Key, item.Value);
        }

        PreviewLabs.PlayerPrefs.Flush();
    }
    public void loadStats()
    {
        // Iterates a copy, so assigning into GameStatDB does not change the collection being
        // enumerated. Each key takes its saved value, or keeps its current value when nothing is
        // saved.
        var persistentCopyOfGameStatDB = new Dictionary<string, string>(GameStatDB);

        foreach (KeyValuePair<string, string> item in persistentCopyOfGameStatDB)
        {
            GameStatDB[item.Key] = PreviewLabs.PlayerPrefs.GetString(item.Key, item.Value);
        }
        
    }

    /// <summary>
    /// Loads the saved table, inserts the score into the sorted top three by shifting lower entries
    /// down (the old third drops out), then saves and shows all six entries.
    /// </summary>
    public void addTopscore(int theScore, string playerName) 
    {


        var persistentCopyOfTopscores = new Dictionary<string, string>(TopScores);

        foreach (KeyValuePair<string, string> item in persistentCopyOfTopscores)
        {
            TopScores[item.Key] = PreviewLabs.PlayerPrefs.GetString(item.Key, item.Value);
        }

        
        // int.Parse throws if a stored score is not an integer.
        int top1 = int.Parse(TopScores["topScore1"]);
        int top2 = int.Parse(TopScores["topScore2"]);
        int top3 = int.Parse(TopScores["topScore3"]);

        var topPlayer1 = TopScores["topPlayer1"];
        var topPlayer2 = TopScores["topPlayer2"];
        var topPlayer3 = TopScores["topPlayer3"];

        // insert in between
        if (theScore > top1) 
        {
            top3 = top2;
            top2 = top1;
            top1 = theScore;

            topPlayer3 = topPlayer2;
            topPlayer2 = topPlayer1;
            topPlayer1 = playerName;
        } else if (theScore > top2) 
        {
            top3 = top2;
            top2 = theScore;

            topPlayer3 = topPlayer2;
            topPlayer2 = playerName;

        } else if (theScore > top3)
        {
            top3 = theScore;
            topPlayer3 = playerName;
        }

        Debug.Log(top1 + " / " + top2 + " / " + top3);

        TopScores["topPlayer1"] = topPlayer1;
        TopScores["topPlayer2"] = topPlayer2;
        TopScores["topPlayer3"] = topPlayer3;

        TopScores["topScore1"] = top1.ToString();
        TopScores["topScore2"] = top2.ToString();
        TopScores["topScore3"] = top3.ToString();

        foreach (KeyValuePair<string, string> item in TopScores)
        {
            PreviewLabs.PlayerPrefs.SetString(item.Key, item.Value);
        }

        PreviewLabs.PlayerPrefs.Flush();

        showTopScores();
    }

    /// <summary>
    /// Replaces the table with fixed default entries and saves them.
    /// </summary>
    public void resetTopscores() {
        TopScores["topPlayer1"] = "Tonto";
        TopScores["topPlayer2"] = "Marius";
        TopScores["topPlayer3"] = "Rahim";
        TopScores["topScore1"] = "5000";
        TopScores["topScore2"] = "2500";
        TopScores["topScore3"] = "1000";

        foreach (KeyValuePair<string, string> item in TopScores)
        {
            PreviewLabs.PlayerPrefs.SetString(item.Key, item.Value);
        }

        PreviewLabs.PlayerPrefs.Flush();

        showTopScores();
    }

    public void showTopScores() {
        // Re-reads storage before displaying, so the labels show the saved table, falling back to
        // the in-memory values for keys never saved.
        var persistentCopyOfTopscores = new Dictionary<string, string>(TopScores);

        foreach (KeyValuePair<string, string> item in persistentCopyOfTopscores)
        {
            TopScores[item.Key] = PreviewLabs.PlayerPrefs.GetString(item.Key, item.Value);
        }

        name1.text = TopScores["topPlayer1"];
        score1.text = TopScores["topScore1"];
        name2.text = TopScores["topPlayer2"];
        score2.text = TopScores["topScore2"];
        name3.text = TopScores["topPlayer3"];
        score3.text = TopScores["topScore3"];
    }

    /// <summary>
    /// Linear integer rescale from one range to another. Multiplication comes before division, and
    /// the result truncates toward zero: map(7,0,10,0,5) = 35/10 = 3. If fromHigh equals fromLow,
    /// it divides by zero.
    /// </summary>
    public static int map(int value, int fromLow, int fromHigh, int toLow, int toHigh)
    {
        return (value - fromLow) * (toHigh - toLow) / (fromHigh - fromLow) + toLow;
    }
}
