using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Writes the game clock as "HH:MM" into the Text on this object every frame. doScrambleFor shows
/// random digits in that form for a while first.
/// </summary>
public class TimeText : MonoBehaviour
{
	private GameStats GameStats;
	private Text timeText;
	private float scrambleUntil;

	void Awake()
	{
		GameStats = GameObject.Find("MainGameLogic").GetComponent<GameStats>();
		timeText = GetComponent<Text>();
	}

	void Update()
	{
		if (Time.time < scrambleUntil)
		{
			timeText.text = Random.Range(0, 24).ToString("00") + ":" + Random.Range(0, 60).ToString("00");
		}
		else
		{
			timeText.text = int.Parse(GameStats.getStat("t_hour")).ToString("00") + ":" + int.Parse(GameStats.getStat("t_minute")).ToString("00");
		}
	}

	public void doScrambleFor(float seconds)
	{
		scrambleUntil = Time.time + seconds;
	}
}
