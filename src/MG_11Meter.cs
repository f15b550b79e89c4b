/*
 * Runs a penalty-kick minigame in which, for each shot, the player stops two swinging bars and the
 * two stopped offsets decide how good the shot is. Update turns clicks into stopBar1 and then
 * stopBar2. A chain of timed Invoke calls then runs shootBall, ballShot, the win or loss pose, and
 * prepareNextShot, which schedules nextShot to restart the bars. turnState and allowClick gate
 * input between these steps. After maxGamesPerSession shots, endTheGame reports the goal count and
 * level to the PopupMinigameControl tagged "Minigame".
 */
using UnityEngine;
using UnityEngine.UI;

public class MG_11Meter : MonoBehaviour
{
	public GameObject Tutorial;
	public GameObject Bar1;
	public GameObject Bar2;
	public GameObject Bar2b;
	public GameObject BarContainer1;
	public GameObject BarContainer2;
	public GameObject TheBall;
	public GameObject TheBallSchatten;
	public GameObject TorwartContainer;
	public SpriteRenderer TorwartBody;
	public Sprite[] TorwartSprites;
	
	public int theLevel;
	public int gamesThisSession;
	public int maxGamesPerSession;
	int mgsessionScore;
	
	int turnState;

	float result1;
	float result2;
	int endresult;
	
	bool gameRunning;
	bool allowClick;

	Vector3 BallPos;
	Vector3 TorwartPos;

	/* script refs go here */
	MainGameLogic MainGameLogic;
	Dialogs Dialogs;
	Actions Actions;
	GameStats GameStats;
	Splayer Splayer;
	/* -- */
    void Awake()
    {
		MainGameLogic = GameObject.Find("MainGameLogic").GetComponent<MainGameLogic>();
		Dialogs = GameObject.Find("MainGameLogic").GetComponent<Dialogs>();
		Actions = GameObject.Find("MainGameLogic").GetComponent<Actions>();
		GameStats = GameObject.Find("MainGameLogic").GetComponent<GameStats>();
		Splayer = GameObject.Find("MainGameLogic").GetComponent<Splayer>();

		// The start positions of ball and keeper are captured once, so prepareNextShot can put
		// both back after each shot's tweens.
		BallPos = TheBall.transform.position;
		TorwartPos = TorwartContainer.transform.position;
    }

	public void startNewSession()
	{
		gamesThisSession = 0;
		mgsessionScore = 0;

		allowClick = false;

		Bar1.SetActive(false);
		BarContainer1.SetActive(false);

		Bar2.SetActive(false);
		Bar2b.SetActive(false);
		BarContainer2.SetActive(false);
		
		Tutorial.SetActive(true);

		try
		{
			// If the stat can't be parsed, the catch only logs, and theLevel keeps whatever value
			// it held before.
			theLevel = int.Parse(GameStats.getStat("level_11meter"));
		}
		catch(System.Exception exc)
		{
			Debug.Log("GAME STATS NOT LOADED, YET!\n"+exc);
		}

		Debug.Log("START 11METER session! lvl: "+theLevel);

		turnState = 0;
		prepareNextShot();
	}
	
	void Update()
	{
		if(gameRunning && Input.GetMouseButtonDown(0))
		{
			// allowClick is cleared on each accepted click so one click can't stop both bars.
			// stopBar1 sets it again, but after the second bar it stays false until nextShot.
			if(allowClick)
			{
				allowClick = false;

				Tutorial.SetActive(false);

				if(turnState == 0)
				{
					Splayer.PlayGSFX(1);
					stopBar1();
					turnState = 2;
				}
				else if(turnState == 2)
				{
					Splayer.PlayGSFX(2);
					stopBar2();
				}
			}
		}
	}

	public void stopBar1()
	{
		// result1 is the stopped offset of the first bar. Its sign also picks the shot direction
		// in ballShot: below -1 goes left, above 1 goes right, and anything else goes center.
		result1 = Bar1.GetComponent<SwingMe>().StopSwingGetPos();

		Bar2.SetActive(true);
		Bar2b.SetActive(true);
		BarContainer1.SetActive(true);
		BarContainer2.SetActive(true);

		allowClick = true;
		
		Bar2.GetComponent<SwingMe>().StartSwing(theLevel);
		Bar2b.GetComponent<SwingMe>().StartSwing(theLevel);
	}

	public void stopBar2()
	{
		result2 = Bar2.GetComponent<SwingMe>().StopSwingGetPos();
		Bar2b.GetComponent<SwingMe>().StopSwingGetPos();
		Invoke("shootBall", 1.0f);
	}

	public void shootBall()
	{
		Splayer.PlayMGSound(0);
		gameRunning = false;
		gamesThisSession++;
		
		// Quality drops with the distance of both bars from zero. For example, result1 1.2 and
		// result2 -0.5 give 10 - 1.7 = 8.3, rounded up to 9.
		endresult = Mathf.CeilToInt(10-(Mathf.Abs(result1)+Mathf.Abs(result2)));
		Invoke("ballShot", 1.0f);
	}

	void ballShot()
	{
		// Unity's integer Random.Range leaves out the upper bound. With endresult 9 and theLevel
		// 5, dice is 5 to 8 and diceCheck is always 3, so that shot always scores; higher levels
		// widen diceCheck's range.
		int dice = Random.Range(Mathf.CeilToInt(endresult*0.5f), endresult);
		int diceCheck = Random.Range(Mathf.CeilToInt(endresult*0.25f), theLevel-1);

		Debug.Log("dice: "+dice+" // "+diceCheck);

		TheBallSchatten.SetActive(false);

		if(dice > diceCheck)
		{
			Debug.Log("TREFFER!");
			
			if(result1 < -1)
			{
				animateBall("in-left");
				animateTorwart("move-right");
				// The sign of the x scale mirrors the keeper sprite to match the side the keeper
				// moves to.
				TorwartBody.sprite = TorwartSprites[2];
				TorwartBody.transform.localScale = new Vector3(2.5f,2.5f,1.0f); 
			}
			else if(result1 > 1)
			{
				animateBall("in-right");
				animateTorwart("move-left");
				TorwartBody.sprite = TorwartSprites[2];
				TorwartBody.transform.localScale = new Vector3(-2.5f,2.5f,1.0f);
			}
			else
			{
				animateBall("in-center");
				animateTorwart("move-left");
				TorwartBody.sprite = TorwartSprites[2];
				TorwartBody.transform.localScale = new Vector3(-2.5f,2.5f,1.0f);
			}

			Invoke("playWin", 1.0f);
			mgsessionScore++;
		}
		else
		{
			Debug.Log("DANEBEN!");

			if(result1 < -1)
			{
				animateBall("out-left");
			}
			else if(result1 > 1)
			{
				animateBall("out-right");
			}
			else
			{
				animateBall("in-center");
			}

			Invoke("playLost", 1.1f);
		}

		// gamesThisSession was already counted in shootBall, so the last shot ends the game
		// instead of preparing another. Either path runs 2 seconds after the result.
		if(gamesThisSession == maxGamesPerSession)
		{
			Invoke("endTheGame", 2.0f);
		}
		else
		{
			Invoke("prepareNextShot", 2.0f);
		}
	}

	void playWin()
	{
		TheBallSchatten.SetActive(true);
		TorwartBody.sprite = TorwartSprites[3];
		TorwartBody.transform.localScale = new Vector3(2.5f,2.5f,1.0f);
		Splayer.PlayMGSound(2);
	}

	void playLost()
	{
		// The ball is moved far off-screen as well as hidden; prepareNextShot puts it back at
		// BallPos.
		TheBall.transform.position = new Vector3(-20f,-20f,-20f);
		TheBallSchatten.SetActive(false);
		TheBall.SetActive(false);

		TorwartBody.sprite = TorwartSprites[1];
		TorwartBody.transform.localScale = new Vector3(2.5f,2.5f,1.0f);
		Splayer.PlayMGSound(1);
	}

	void endTheGame()
	{
		// The level rises only when the session had at least two goals.
		if(mgsessionScore > 1)
		{
			theLevel++;
		}
		
		Debug.Log("END 11METER - mgsessionScore: "+mgsessionScore+" / theLevel: "+theLevel);
		GameObject.FindGameObjectWithTag("Minigame").GetComponent<PopupMinigameControl>().end11Meter(mgsessionScore, theLevel);
	}

	public void animateBall(string pathName)
	{
		//animate Ball:
		iTween.ScaleTo(TheBall, iTween.Hash(
			"scale", new Vector3(0.5f, 0.5f, 0.5f), 
			"time", 1.0f,
			"easetype", iTween.EaseType.easeOutSine
			));
		
		iTween.MoveTo(TheBall, iTween.Hash(
			"path", iTweenPath.GetPath(pathName),
			"time", 1.0f,
			"easetype", iTween.EaseType.easeOutBounce
			));
	}

	public void animateTorwart(string pathName)
	{
		//animate Torwart:
		iTween.MoveTo(TorwartContainer, iTween.Hash(
			"path", iTweenPath.GetPath(pathName),
			"time", 0.75f,
			"easetype", iTween.EaseType.easeInOutSine
			));
	}

	public void prepareNextShot()
	{
		Bar1.SetActive(false);
		BarContainer1.SetActive(false);

		Bar2.SetActive(false);
		Bar2b.SetActive(false);
		BarContainer2.SetActive(false);
		
		// This resets the keeper, ball and shadow left over from the tweens. nextShot follows 1
		// second later, and only then is input reopened.
		TorwartContainer.transform.position = TorwartPos;
		TorwartBody.sprite = TorwartSprites[0];

		TheBallSchatten.SetActive(true);
		
		TheBall.SetActive(true);
		TheBall.transform.position = BallPos;
		TheBall.transform.localScale = new Vector3(1f,1f,1f);

		Invoke("nextShot", 1.0f);
	}
	
	public void nextShot()
	{
		Bar1.SetActive(true);
		BarContainer1.SetActive(true);
		Bar1.GetComponent<SwingMe>().StartSwing(theLevel);

		gameRunning = true;
		allowClick = true;
		turnState = 0;
	}
}
