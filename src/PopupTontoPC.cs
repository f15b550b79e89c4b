/*
 * Runs an in-game PC popup through a MonsterLove state machine: Open passes straight to Desktop,
 * button handlers move between Desktop, Quiz and Blog, and ClosePC steps back to Desktop or asks
 * MainGameLogic to close the PC. Progress is kept as string stats in GameStats ("blog",
 * "allowBlogToday", "blog_gestartet", "mariusMissionStarted"), parsed to ints on each call, so the
 * stats must hold numbers. A quiz shuffles four answers, and a correct pick advances "blog" up to
 * 5. The blog view types an entry character by character through a coroutine and drives which
 * post-its and entry indicators are visible.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using MonsterLove.StateMachine;

public class PopupTontoPC : MonoBehaviour
{
    /* DIALOGS SCRIPTS */

    private Dialogs Dialogs;
    /// <summary>
    /// Like Dialogs above, these are fetched in Start from the scene object named MainGameLogic, so
    /// no handler here works before Start has run.
    /// </summary>
    private MainGameLogic MainGameLogic;
    private GameStats GameStats;
    private PopupManager PopupManager;
    private Splayer Splayer;
    private Actions Actions;

    [Header("General Settings ---------")]
    public GameObject DesktopContainer;
    public GameObject desktopbtn_settings;
    public GameObject desktopbtn_blog;
    public GameObject desktopbtn_opoker;
    public GameObject Quiz;
    public Text QuizTitle;
    public Text QuizMessage;
    public Text ButtonText1;
    public Text ButtonText2;
    public Text ButtonText3;
    public Text ButtonText4;
    /// <summary>
    /// Indexed by quiz number minus one, with up to five shown, so at least five post-its are
    /// needed.
    /// </summary>
    public GameObject[] postits;

    public GameObject Blog;
    public Text BlogMessage;
    /// <summary>
    /// Entries up to index 4 are switched on in showCurrentBlogEntries, so at least five are
    /// needed.
    /// </summary>
    public GameObject[] blogIndicators;
    /// <summary>
    /// Text that the PlayText coroutine appends to BlogMessage; set by StartTyping.
    /// </summary>
    private string story;

    /// <summary>
    /// 1-based button position holding the right answer; both fields are 0 until showCurrentQuiz
    /// and Antwort set them.
    /// </summary>
    int correctAnswer = 0;
    int givenAnswer = 0;

   /// <summary>
   /// MonsterLove binds methods named State_Enter, State_Update and State_Exit to each value by
   /// name.
   /// </summary>
   public enum States
    {
        Open,   
        Desktop,
        Quiz,
        Blog,        
        Close
    }

    StateMachine<States> fsm;
    void Start()
    {
        Dialogs = GameObject.Find("MainGameLogic").GetComponent<Dialogs>();
        MainGameLogic = GameObject.Find("MainGameLogic").GetComponent<MainGameLogic>();
        GameStats = GameObject.Find("MainGameLogic").GetComponent<GameStats>();
        PopupManager = GameObject.Find("MainGameLogic").GetComponent<PopupManager>();
        Splayer = GameObject.Find("MainGameLogic").GetComponent<Splayer>();
        Actions = GameObject.Find("MainGameLogic").GetComponent<Actions>();

        // Initialize binds the state methods by name; entering Open runs Open_Enter, which moves
        // on to Desktop.
        fsm = StateMachine<States>.Initialize(this);
        fsm.ChangeState(States.Open);

    }

    void Update()
    {
        // Set every frame while this component runs; Close_Exit sets it back to false.
        MainGameLogic.popupIsOpen = true;
    }

    /** QUIZ SCRIPTS **/ 
    public void showCurrentQuiz()
    {
        showCurrentHints();

        int currentBlog = int.Parse(GameStats.getStat("blog"));
        Debug.Log("currentBlog: "+currentBlog);
        QuizTitle.text = "RECHERCHE #"+currentBlog;
        QuizMessage.text = Dialogs.Blog["q"+currentBlog];

        // shuffle possible answers
        int[] possibleAnswers = { 1,2,3,4 };
        // Each position i is swapped with a random index anywhere in 0..3 (Random.Range excludes
        // the upper bound); e.g. randI 2 at i 0 turns {1,2,3,4} into {3,2,1,4}.
        int tValue, randI;
        for (int i = 0; i < possibleAnswers.Length; i++)
        {        
            randI = Random.Range(0, possibleAnswers.Length);
            tValue = possibleAnswers[randI];
            possibleAnswers[randI] = possibleAnswers[i];
            possibleAnswers[i] = tValue;
        }

        // find correct answer
        for (int i = 0; i < possibleAnswers.Length; i++)
        {            
            // Dialog answer 4 is the right one; correctAnswer records which button shows it, e.g.
            // shuffled {3,4,1,2} gives 2.
            if (possibleAnswers[i] == 4) {
                correctAnswer = i+1;
            }
        } 
        for (int i = 0; i < possibleAnswers.Length; i++)
        {
            Debug.Log(possibleAnswers[i] + " / " + correctAnswer);
        }

        // Button N shows the key "q{blog}_a{possibleAnswers[N-1]}", e.g. q2_a3.
        ButtonText1.text = Dialogs.Blog["q"+currentBlog+"_a"+possibleAnswers[0]];
        ButtonText2.text = Dialogs.Blog["q"+currentBlog+"_a"+possibleAnswers[1]];
        ButtonText3.text = Dialogs.Blog["q"+currentBlog+"_a"+possibleAnswers[2]];
        ButtonText4.text = Dialogs.Blog["q"+currentBlog+"_a"+possibleAnswers[3]];

    }

    /// <summary>
    /// antwortNummer is the 1-based button index, compared against correctAnswer.
    /// </summary>
    public void Antwort(int antwortNummer)
    {

        int currentBlog = int.Parse(GameStats.getStat("blog"));

        Debug.Log("Antwort #"+ antwortNummer + " / correct: "+correctAnswer);

        givenAnswer = antwortNummer;

        if (givenAnswer == correctAnswer) {

            Splayer.PlayAction(2);
            // give reward [as activation for mission]..
            MainGameLogic.proTickAbnahme(1);
            MainGameLogic.DruckAbnahme(30,1,1,25,true);

            // Quiz 4 sets status_hengst; quiz 5 marks the mission stage 3 and saves the stats at
            // once.
            if (currentBlog == 4) {
                Debug.Log("BLOG MISSION COMPLETE!");
                GameStats.setStat("status_hengst", "1");
            }
            else if (currentBlog == 5) {
                GameStats.setStat("mariusMissionStarted", "3");
                GameStats.saveStats();
            }

            Quiz.SetActive(false);

            PopupManager.ShowPopup("Recherche #" +currentBlog, Dialogs.Blog["quizKorrekt"], Dialogs.General["ok"]);
            // "blog" stops at 5: solving quiz 3 gives 4, solving quiz 5 leaves 5.
            if (currentBlog < 5) { // update blog status
                currentBlog = currentBlog + 1;
            }
            GameStats.setStat("blog", currentBlog.ToString());

        } else {
            Debug.Log("QUIZ NOT CORRECT!");
            Splayer.PlayGSFX(0);
            PopupManager.ShowPopup("Recherche #" +currentBlog, Dialogs.Blog["quizFalsch"], Dialogs.General["meh"]);
            // Clearing the flag keeps startQuiz from opening the quiz again; ClosePC then returns
            // from Quiz to Desktop.
            GameStats.setStat("allowBlogToday", "0");
            ClosePC();
        }
    }
    /** SETTINGS **/ 
    public void showSettings()
    {
        PopupManager.ShowPopup("Windose", Dialogs.Tonto["system_settings"], Dialogs.General["ok"]);
    }

    public void changeToBlog()
    {
        // Only switches to the blog when the last answer matched the right button.
        if (givenAnswer == correctAnswer) {
            fsm.ChangeState(States.Blog);
        }
    }

    /** BLOG SCRIPTS **/
    public void showCurrentBlog()
    {
    
    // Cleared first because PlayText appends to the existing text.
    BlogMessage.text = "";

        int currentBlog = int.Parse(GameStats.getStat("blog"));
        int allowedBlog = int.Parse(GameStats.getStat("allowBlogToday"));
        Debug.Log("----");
        Debug.Log("showCurrentBlog - > allow? : "+allowedBlog);
        Debug.Log("showCurrentBlog - > currentBlog? : "+currentBlog);
        
        int mariusMission = int.Parse(GameStats.getStat("mariusMissionStarted"));  
        Debug.Log("showCurrentBlog - > mariusMissionStatus : "+mariusMission);

        if (mariusMission >= 1) {

            // At mission stages 1 and 2 "blog" is already one past the solved quiz, so entry
            // blog-1 is shown; at stage 3 "blog" stays capped at 5 and q5_blog is shown. E.g. blog
            // 3, stage 1 gives q2_blog.
            int offSet = 0;
            if (mariusMission < 3) { offSet = 1; }

            // The first visit while allowed types the entry and clears the flag, so later visits
            // show the full text at once.
            if (allowedBlog == 1 && mariusMission >= 1) {
                
                // start new Typewriter
                Splayer.PlayAction(11);
                
                StartTyping(Dialogs.Blog["q"+(currentBlog-offSet)+"_blog"]);
                GameStats.setStat("allowBlogToday", "0"); // block pc!
                
            }  else {
                // Stops a typing run started by name, so it cannot append onto the fixed text.
                StopCoroutine("PlayText");
                BlogMessage.text = Dialogs.Blog["q"+(currentBlog-offSet)+"_blog"];
            }
        }

    }

    public void showNoHints()
    {
        Debug.Log("show NO hints!");
        foreach(GameObject hint in postits) { 
           hint.SetActive(false);
        }       
    }
    
    public void showCurrentHints()
    {   

        showNoHints();
        
        int currentBlog = int.Parse(GameStats.getStat("blog"));
        int allowedBlog = int.Parse(GameStats.getStat("allowBlogToday"));
        int blogStatus = int.Parse(GameStats.getStat("blog_gestartet"));
        Debug.Log("---- ---- ----");
        Debug.Log("showCurrentHints / currentBlog :" + currentBlog);
        Debug.Log("allowBlogToday:" + allowedBlog + " / blog_gestartet :"+blogStatus);

        int mariusMission = int.Parse(GameStats.getStat("mariusMissionStarted")); 
        Debug.Log("showCurrentHints / mariusMissionState :" + mariusMission);


        // Branches: while allowed, hints 1..blog show, including the current quiz's; at stage 3
        // all five; otherwise only solved quizzes, e.g. blog 3 shows q1 and q2 hints.
        if ((allowedBlog > 0 && blogStatus > 0) || (allowedBlog > 0 && mariusMission >= 1)) {

            int offSet = 0;

            for (int i = 0; i < currentBlog - offSet; i++) {
                
                Debug.Log("#1 show HINT "+i);
                postits[i].SetActive(true);
                postits[i].GetComponentInChildren<Text>().text = Dialogs.Blog["q"+(i+1)+"_hint"];
            }
        }
        else if (mariusMission == 3) {
            for (int i = 0; i < 5; i ++) {
                Debug.Log("#2 show HINT "+i);
                postits[i].SetActive(true);
                postits[i].GetComponentInChildren<Text>().text = Dialogs.Blog["q"+(i+1)+"_hint"];
            }
        }
        else if (blogStatus > 0) {
            for (int i = 0; i < currentBlog-1; i ++) {
                Debug.Log("#3 show HINT "+i);
                postits[i].SetActive(true);
                postits[i].GetComponentInChildren<Text>().text = Dialogs.Blog["q"+(i+1)+"_hint"];
            }
        }

        if (allowedBlog > 0) {
            if(GameStats.getStat("mariusMissionStarted") == "2") {
            }
        }
   }

    public void showCurrentBlogEntries()
    {
        int currentBlog = int.Parse(GameStats.getStat("blog"));
        int allowedBlog = int.Parse(GameStats.getStat("allowBlogToday"));
        int blogStatus = int.Parse(GameStats.getStat("blog_gestartet"));
        int mariusMission = int.Parse(GameStats.getStat("mariusMissionStarted"));
        Debug.Log("---- ----");
        Debug.Log("showCurrentBlogEntries / currentBlog :" + currentBlog);
        Debug.Log("allowBlogToday:" + allowedBlog + " / blog_gestartet :"+blogStatus);

        // reset all
        foreach(GameObject entry in blogIndicators) { 
           entry.SetActive(false);
        }   

        // With "blog" capped at 5 the loop below reaches index 3 at most, so the fifth entry is
        // switched on here.
        if(mariusMission == 3) {
            Debug.Log("-> showCurrentBlogEntries / mariusMission=2");
            blogIndicators[4].SetActive(true);
        }

        // E.g. blog 3 switches on indicators 0 and 1.
        for (int i = 0; i < currentBlog-1; i++) {
            blogIndicators[i].SetActive(true);
        }
    }

    /// <summary>
    /// Checks run in order and the first match returns; e.g. stage 2, blog started and allowed
    /// opens the quiz, while started but not allowed opens the blog.
    /// </summary>
    public void startQuiz()
    {
        int allowedBlog = int.Parse(GameStats.getStat("allowBlogToday"));
        int mariusMission = int.Parse(GameStats.getStat("mariusMissionStarted")); 
        int blogStatus = int.Parse(GameStats.getStat("blog_gestartet"));
        int currentBlog = int.Parse(GameStats.getStat("blog"));
        showCurrentHints();
        givenAnswer = 0;
        correctAnswer = 0;

        Debug.Log("==========================");
        Debug.Log("allowBlogToday:"+allowedBlog);
        Debug.Log("mariusMissionStarted:"+mariusMission);
        Debug.Log("blog_gestartet:"+blogStatus);
        Debug.Log("currentBlog:"+currentBlog);

        if (currentBlog <= 1 && allowedBlog==0 && blogStatus == 1) {
            PopupManager.ShowPopup("Blog", Dialogs.Blog["notToday"], Dialogs.General["ok"]);
            return;
        } 
        
        if (mariusMission == 0 && blogStatus == 0) {
            PopupManager.ShowPopup("Blog", Dialogs.Blog["noMission"], Dialogs.General["ok"]);
            return;
        }  
        
        if (mariusMission == 1 && blogStatus == 0) {
            PopupManager.ShowPopup("Blog", Dialogs.Blog["hintMission"], Dialogs.General["ok"]);
            return;
        }  

        if (mariusMission == 3 && allowedBlog == 1) {
            PopupManager.ShowPopup("Blog", Dialogs.Blog["MissionComplete"], Dialogs.General["ok"]);
            fsm.ChangeState(States.Blog);
            return;
        }  

        if (blogStatus == 1) {
            if (allowedBlog == 1) {
                fsm.ChangeState(States.Quiz);
            } else {
                int currentAllowedBlog = int.Parse(GameStats.getStat("blog"));
                if (currentAllowedBlog >= 1) {
                    fsm.ChangeState(States.Blog);
                } 
            }
        }
    }

    public void playOnline()
    {
        PopupManager.ShowPopupGamble("online");
    }

    /// <summary>
    /// num is the 1-based entry; typing is stopped first so it cannot append onto this text.
    /// </summary>
    public void showBlogEntry(int num)
    {
        StopCoroutine("PlayText");
        BlogMessage.text = Dialogs.Blog["q"+num+"_blog"];
    }

   public void openHintLink(string urlName)
   {
        Debug.Log("OPEN UrL #"+urlName);
        PopupManager.showPopupUrl(urlName);
   }
    
/*** GENERAL ***/

    public void ClosePC()
    {
        // Compares the state name as a string; Quiz and Blog fall back to Desktop, anything else
        // closes the PC.
        string currentState = fsm.State.ToString();
        Debug.Log("current state: "+currentState);
        if (currentState == "Quiz" || currentState == "Blog") {
            fsm.ChangeState(States.Desktop);
        } else {
            MainGameLogic.CloseTontoPC();
        }
    }

    /** TYPEWRITEREr Effekt! **/
    public void StartTyping(string theText)
    {
        Debug.Log("TYPEWRITER START!");
        story = theText;
        // Started by name so StopCoroutine("PlayText") can end it.
        StartCoroutine("PlayText");
    }
    IEnumerator PlayText()
    {
        foreach (char character in story)
        {
            BlogMessage.text += character;
            // 0.01 s per character in scaled time, so a 500-character entry takes at least 5 s.
            yield return new WaitForSeconds(0.01f);
       }
    }

    /*** FSM ***/
    void Open_Enter()
    {
        fsm.ChangeState(States.Desktop);
    }
    void Open_Update()
    {

    }
    void Open_Exit()
    {

    }

    /// <summary>
    /// Hides Blog and Quiz and resets post-its, then shows hints only once the mission stage is 1
    /// or more.
    /// </summary>
    void Desktop_Enter()
    {
        DesktopContainer.SetActive(true);
        desktopbtn_blog.SetActive(true);
        desktopbtn_settings.SetActive(true);
        desktopbtn_opoker.SetActive(true);
        Blog.SetActive(false);
        Quiz.SetActive(false);

        showNoHints();

        if (int.Parse(GameStats.getStat("mariusMissionStarted")) >=1) {
            showCurrentHints();
        }
    }
    void Desktop_Update()
    {
    }
    void Desktop_Exit()
    {
     // Hides the desktop buttons and container so the Quiz or Blog view stands alone.
     desktopbtn_blog.SetActive(false);
     desktopbtn_settings.SetActive(false);
     desktopbtn_opoker.SetActive(false);
     DesktopContainer.SetActive(false);
    }

    /// <summary>
    /// showCurrentQuiz rebuilds hints and sets correctAnswer, which Antwort then checks.
    /// </summary>
    void Quiz_Enter()
    {
        Blog.SetActive(false);
        Quiz.SetActive(true);
        showCurrentHints();
        showCurrentQuiz();
    }
    void Quiz_Update()
    {
    }
    void Quiz_Exit()
    {
    }

    /// <summary>
    /// showCurrentBlog runs first and may clear allowBlogToday, so the hints shown afterwards
    /// follow the cleared flag.
    /// </summary>
    void Blog_Enter()
    {
        Quiz.SetActive(false);
        Blog.SetActive(true);
        showCurrentBlog();
        showCurrentBlogEntries();
        showCurrentHints();
    }
    
    void Blog_Update()
    {
    }
    void Blog_Exit()
    {
    }

    
    void Close_Enter()
    {
    }
    void Close_Update()
    {
    }
    void Close_Exit()
    {
        // Resets the flag that Update keeps setting while the popup is alive.
        MainGameLogic.popupIsOpen = false;
    }
}
