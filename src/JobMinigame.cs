using UnityEngine;

/// <summary>
/// The job minigame of a career step: every item (a TargetPosition) has to be dragged onto its
/// target before the countdown ends. All five jobs play alike.
/// </summary>
public class JobMinigame : MonoBehaviour
{
	public TargetPosition[] Items;

	private PopupManager PopupManager;
	private bool gameRunning;

	void Awake()
	{
		PopupManager = GameObject.Find("MainGameLogic").GetComponent<PopupManager>();
	}

	public void StartGame()
	{
		foreach (TargetPosition item in Items)
		{
			item.resetObject();
		}
		gameRunning = true;
	}

	void Update()
	{
		if (!gameRunning)
		{
			return;
		}
		foreach (TargetPosition item in Items)
		{
			if (!item.isOnTarget)
			{
				return;
			}
		}
		// All items placed while the countdown runs: the early finish that pays the bonus.
		gameRunning = false;
		PopupManager.showJobResult();
	}

	public void gameOver()
	{
		gameRunning = false;
		// Back on their targets, so the next StartGame reads the targets from where they sit.
		foreach (TargetPosition item in Items)
		{
			item.gameIsOver();
		}
		gameObject.SetActive(false);
	}
}

public class JobRegale : JobMinigame { }
public class JobKassierer : JobMinigame { }
public class JobDetektiv : JobMinigame { }
public class JobStellv : JobMinigame { }
public class JobLeiter : JobMinigame { }
