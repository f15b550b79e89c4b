/*
 * Shows the day from the t_day stat as "TAG n", or "LETZTER TAG" when the stored string is exactly
 * "10".
 */
using UnityEngine;
using UnityEngine.UI;

public class PopNacht : MonoBehaviour {

	public Text DayText;
	private GameStats GameStats;

	void Start()
	{
		GameStats = GameObject.Find("MainGameLogic").GetComponent<GameStats>();
		string dayNum = GameStats.getStat("t_day");
		Debug.Log("dayNum: " + dayNum);
		if (dayNum == "10")
		{
			DayText.text = "LETZTER TAG";
		}
		else
		{
			DayText.text = "TAG " + dayNum;
		}
		
	}
}
