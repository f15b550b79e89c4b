/*
 * Runs the end screen in three steps: StartTheEnd picks a holiday outcome and shows Jenny's call,
 * callHengstOrMarius shows a call chosen by the Hengst stats, and resetScreen writes the verdict
 * and the score, records the top score and saves. urlaub carries the outcome between the steps, so
 * StartTheEnd must run before resetScreen.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Globalization;

/// <summary>
/// The end screen: Jenny calls, then Hengst or Marius, then the verdict, the score and the top-three
/// list are shown and the finished run is saved.
/// </summary>
public class GameEnd : MonoBehaviour
{
	public Text AuswertungText;
	public Text ScoreText;
	/// <summary>
	/// StartTheEnd picks urlaub 1 when geld is at or above this and the end is not a bad one.
	/// </summary>
	public int urlaubKosten = 500;

	private GameStats GameStats;
	private Dialogs Dialogs;
	private PopupManager PopupManager;
	private int urlaub;

	// Win_Enter and Lose_Enter call StartTheEnd in the frame this object is switched on, before Start.
	void Awake()
	{
		GameStats = GameObject.Find("MainGameLogic").GetComponent<GameStats>();
		Dialogs = GameObject.Find("MainGameLogic").GetComponent<Dialogs>();
		PopupManager = GameObject.Find("MainGameLogic").GetComponent<PopupManager>();
	}

	public void StartTheEnd()
	{
		AuswertungText.text = "";
		ScoreText.text = "";

		// A bad end gives 3 whatever the money holds; otherwise, with urlaubKosten at 500, geld
		// 500 gives 1 and geld 499 gives 2.
		if (GameStats.getStat("gameEnd_bad") == "1") {
			urlaub = 3;
		} else if (int.Parse(GameStats.getStat("geld")) >= urlaubKosten) {
			urlaub = 1;
		} else {
			urlaub = 2;
		}
		GameStats.setStat("gameEnd_jennyCalled", "1");
		PopupManager.ShowPhoneCall("Jenny", Dialogs.Freundin["j_end_" + urlaub], Dialogs.General["ok"], "go_jenny");
	}

	public void callHengstOrMarius()
	{
		// Uses the same order of cases as the hengst line in resetScreen: status_hengst 1 first,
		// then schulden_hengst 0.
		if (GameStats.getStat("status_hengst") == "1") {
			GameStats.setStat("gameEnd_mariusCalled", "1");
			PopupManager.ShowPhoneCall("Marius", Dialogs.Marius["m_end2"], Dialogs.General["ok"], "go_hengst");
		} else if (GameStats.getStat("schulden_hengst") == "0") {
			PopupManager.ShowPhoneCall("Hengst", Dialogs.Hengst["h_end_1_1"], Dialogs.General["ok"], "go_hengst");
		} else {
			PopupManager.ShowPhoneCall("Hengst", Dialogs.Hengst["h_end_1_2"], Dialogs.General["ok"], "go_hengst");
		}
	}

	public void resetScreen()
	{
		PopupManager.fadeOutBg();

		int sucht = 5;
		if (GameStats.getStat("gameEnd_bad") != "1") {
			// For an end that is not bad, suchtdruck is parsed with the invariant culture and cut
			// to an int. It then goes through GameStats.map from 0..100 to 1..5 and is capped at
			// 4, so only a bad end gives end_sucht5.
			sucht = Mathf.Min(GameStats.map((int)float.Parse(GameStats.getStat("suchtdruck"), CultureInfo.InvariantCulture), 0, 100, 1, 5), 4);
		}
		int hengst = 2;
		if (GameStats.getStat("status_hengst") == "1") {
			hengst = 3;
		} else if (GameStats.getStat("schulden_hengst") == "0") {
			hengst = 1;
		}
		int schulden = GameStats.getStat("schulden_marius") == "0" && GameStats.getStat("schulden_rahim") == "0" ? 1 : 2;
		int freunde = int.Parse(GameStats.getStat("level_11meter")) > 1 || int.Parse(GameStats.getStat("level_skater")) > 1 ? 1 : 2;
		int karriere = int.Parse(GameStats.getStat("karriere")) >= 4 ? 1 : 2;

		// Each key is a prefix plus the number picked above, so sucht 4 gives end_sucht4; the blog
		// line uses the blog stat's text as its suffix.
		AuswertungText.text = Dialogs.Auswertung["end_sucht" + sucht] + "\n"
			+ Dialogs.Auswertung["end_urlaub" + urlaub] + "\n"
			+ Dialogs.Auswertung["end_hengst" + hengst] + "\n"
			+ Dialogs.Auswertung["end_schulden" + schulden] + "\n"
			+ Dialogs.Auswertung["end_freunde" + freunde] + "\n"
			+ Dialogs.Auswertung["end_karriere" + karriere] + "\n"
			+ Dialogs.Auswertung["end_blog" + GameStats.getStat("blog")];

		// The score is the money floored at 0: geld -120 scores 0 and geld 740 scores 740.
		int score = Mathf.Max(int.Parse(GameStats.getStat("geld")), 0);
		GameStats.setStat("score", score.ToString());
		ScoreText.text = score.ToString();
		GameStats.addTopscore(score, GameStats.getStat("player_name"));

		// Win_Enter and Lose_Enter set durchgespielt after the last save, and the menu reads it back.
		GameStats.saveStats();
	}
}
