/*
 * Runs the skateboard minigame, where clicks make the skater jump while on the floor or grinding.
 * The scrolling background reports distance each frame through stepDistance. A session ends when
 * the skater bails or covers theLevel times distancePerLevel. Either way, Update slows the scroll
 * to a stop, blocks new obstacles and schedules endGame, which reports to the PopupMinigameControl
 * tagged "Minigame". Contact state comes from SkaterCollideReporter, whose flags this class also
 * sets on a jump.
 */
using UnityEngine;
using UnityEngine.UI;

public class MG_Skater : MonoBehaviour
{

	public GameObject Tutorial;

	/* script refs go here */
	MainGameLogic MainGameLogic;
	Dialogs Dialogs;
	Actions Actions;
	GameStats GameStats;
	Splayer Splayer;
	ParallaxBG ParallaxBG;
	SkaterCollideReporter skaterCollideReporter;
	/* -- */
	int mgsessionScore;
	bool levelDone;
	Vector3 SkaterPos;
	public bool gameRunning = true;
	public GameObject TheSkater;
	public Animator SkaterAnimator;

	public int jumpStrength;
	public int theLevel;
	public int distancePerLevel;
	public int distance;
	public int gamesThisSession;
	public int maxGamesPerSession;

	void Awake()
    {
		Debug.Log("SKATE awake");
		MainGameLogic = GameObject.Find("MainGameLogic").GetComponent<MainGameLogic>();
		Dialogs = GameObject.Find("MainGameLogic").GetComponent<Dialogs>();
		Actions = GameObject.Find("MainGameLogic").GetComponent<Actions>();
		GameStats = GameObject.Find("MainGameLogic").GetComponent<GameStats>();
		Splayer = GameObject.Find("MainGameLogic").GetComponent<Splayer>();
		ParallaxBG = GameObject.Find("BGScroller").GetComponent<ParallaxBG>();

		skaterCollideReporter = TheSkater.GetComponent<SkaterCollideReporter>();

		SkaterPos = new Vector3(-4.6f, 1.5f, 0.0f);
    }

	void Update()
	{
		if(gameRunning)
		{
			bool theSkaterIsOnFloor = skaterCollideReporter.SkaterOnFloor;
			bool theSkaterIsGrinding = skaterCollideReporter.SkaterGrinds;
			bool theSkaterBailed = skaterCollideReporter.SkaterBailed;
			bool theSkaterIsJumping = skaterCollideReporter.SkaterJumps;

			if(theSkaterBailed || levelDone)
			{
				levelDone = true;

				// Scroll speed is negative while moving, so adding 0.001 each frame slows it
				// toward zero. For example, from -0.1 it stops after 100 frames and is then held
				// at 0.
				ParallaxBG.scrollSpeed += 0.001f;
				if(ParallaxBG.scrollSpeed >= 0.0f)
				{
					ParallaxBG.scrollSpeed = 0;
				}
				ParallaxBG.stopNewObstacles = true;
				
				skaterCollideReporter.SkateSessionIsOver = true;

				// This branch schedules the Invoke again on every frame; endGame cancels the calls
				// still pending when the first one fires.
				Invoke("endGame", 3.0f);
			}
			else if(Input.GetMouseButtonDown(0) && !levelDone)
			{
				Tutorial.SetActive(false);
				if(!theSkaterIsJumping)
				{
					if(theSkaterIsOnFloor || theSkaterIsGrinding)
					{
						Debug.Log("JUMP!");
						
						Splayer.PlayMGSound(3);
						
						// The flags are cleared here rather than on a collision, so a second click
						// before leaving the ground finds SkaterJumps set and can't jump again.
						skaterCollideReporter.SkaterOnFloor = false;
						skaterCollideReporter.SkaterGrinds = false;
						skaterCollideReporter.SkaterJumps = true;

						// Making the negative speed more negative speeds the scroll up with each
						// jump.
						ParallaxBG.scrollSpeed -= 0.01f;

						TheSkater.GetComponent<Rigidbody2D>().AddForce(new Vector2(0.0f, jumpStrength));
					}
				}
			}

			// For example, theLevel 3 with distancePerLevel 500 needs a distance of 1500. theLevel
			// is raised at once, and the raised value is what endGame reports.
			if(distance >= theLevel*distancePerLevel && !levelDone)
			{
				Debug.Log("DONE!");
				theLevel++;
				mgsessionScore++;
				levelDone = true;
				Splayer.PlayMGSound(2);
			}
		}
	}
	
	public void bailed()
	{
		Splayer.PlayMGSound(7);
		Invoke("bailed2", 0.5f);
	}
	
	void bailed2()
	{
		Splayer.PlayMGSound(1);
	}

	public void stepDistance(float steps)
	{
		if(!levelDone)
		{
			// Negative fractional steps floor away from zero: a step of -0.1 becomes -1, so each
			// frame at a speed between -1 and 0 adds exactly 1.
			distance += Mathf.Abs(Mathf.FloorToInt(steps));
		}
	}

	public void startNewSession()
	{
		levelDone = false;
		gameRunning = true;
		distance = 0;
		mgsessionScore = 0;
		skaterCollideReporter.resetSkater();
		TheSkater.transform.position = SkaterPos;
		ParallaxBG.resetScroller();
		Tutorial.SetActive(true);

		try
		{
			// On a parse failure only the log runs, and theLevel keeps its previous value.
			theLevel = int.Parse(GameStats.getStat("level_skater"));
			Debug.Log("skater - theLevel: "+theLevel);
		}
		catch(System.Exception exc)
		{
			Debug.Log("GAME STATS NOT LOADED, YET!\n"+exc);
		}
	}

	void endGame()
	{
		CancelInvoke("endGame");
		
		skaterCollideReporter.resetSkater();

		Debug.Log("END SKATE - distance: "+distance+" / theLevel: "+theLevel+ " / distancePerLevel: "+distancePerLevel);
		GameObject.FindGameObjectWithTag("Minigame").GetComponent<PopupMinigameControl>().endSkate(distance, theLevel, distancePerLevel);

	}
}
