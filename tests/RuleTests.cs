/*
 * Each test builds one or more fresh Play hosts, usually starts a new game, then forces the state
 * by writing stats directly before clicking or waiting through scenes with text commands.
 * Assertions check the printed look output, stats and object visibility. Expected texts are looked
 * up in the Dialogs tables and passed through Says, so they follow the dialogue data rather than
 * fixed strings. Where chance decides an outcome, Play.Seed pins the random draw. Disposing each
 * Play also asserts that the engine logged no errors, so every using block checks that too.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

// The rules and branches the jobs rest on, related cases grouped, played through the host's scene.
public class RuleTests
{
	[Fact]
	public void TimeTickEndsTheGameAndHoldsCravingOnJumps()
	{
		// Day 11 is won with craving under 75 or a rate under 0.5, and lost otherwise.
		foreach ((string craving, string rate, string bad) in new[] { ("80", "0.3", "0"), ("74", "0.5", "0"), ("80", "0.5", "1") })
		{
			// A new Play for each case, so every ending is reached from an unfinished game with
			// its own save folder.
			using (Play play = new Play())
			{
				play.NewGame();
				// 23:59 on day 10 is one minute before day 11, so the wait below has to cross
				// midnight into the last day's check.
				play.Set("t_day", "10");
				play.Set("t_hour", "23");
				play.Set("t_minute", "59");
				play.Set("suchtdruck", craving);
				play.Set("suchtdruckProTick", rate);
				play.Run("wait 1.1");
				Assert.True(play.Object("3-GameEnd").activeSelf);
				Assert.Equal(bad, play.Stat("gameEnd_bad"));
			}
		}
		using (Play play = new Play())
		{
			play.NewGame();
			play.Set("t_day", "6");
			// A jump of several minutes holds craving at 90 instead of ending the game.
			play.Set("tutorial_warnGameOver", "1");
			play.Set("suchtdruck", "99.95");
			// TimeTick is called directly with 30, one jump from 99.95, so the result shows
			// craving held near 90 rather than passing 100.
			play.Get<MainGameLogic>().TimeTick(30);
			Assert.InRange(float.Parse(play.Stat("suchtdruck")), 90f, 93f);
			Assert.False(play.Object("3-GameEnd").activeSelf);
			// The night before day 10 announces the last day.
			play.Set("t_day", "9");
			play.Set("t_hour", "23");
			play.Set("t_minute", "59");
			// The same 23:59 setup one day earlier shows the night popup clone with its last-day
			// label instead of an ending.
			Assert.Contains("PopNacht(Clone)/Tag: LETZTER TAG", play.Run("wait 1.1", "look"));
		}
	}

	[Fact]
	public void GewinnFormelWinsThreeTimesThenOddsFollowTheStakes()
	{
		using (Play play = new Play())
		{
			play.NewGame();
			play.Set("t_day", "6");
			play.Set("geld", "100");
			MainGameLogic logic = play.Get<MainGameLogic>();
			// Each call stakes 10 and pays 23, so geld goes 100 - 30 + 69 = 139; geld_gewonnen
			// holds the net 69 - 30 = 39, and geld_eingesetzt holds the 30 staked.
			for (int game = 1; game <= 3; game++)
			{
				Assert.Equal(23, logic.gewinnFormel(10));
			}
			Assert.Equal("139", play.Stat("geld"));
			Assert.Equal("39", play.Stat("geld_gewonnen"));
			Assert.Equal("30", play.Stat("geld_eingesetzt"));

			// A roll of about a half loses while the stakes stay under the net winnings / 0.7, and wins above.
			play.Set("geld_gewonnen", "100");
			play.Set("geld_eingesetzt", "100");
			// Seed tries seeds from 0 upward until the first draw lies within 0.05 of 0.5, then
			// resets to that seed, so gewinnFormel sees the same draw.
			play.Seed(() => Math.Abs(UnityEngine.Random.Range(0f, 1f) - 0.5f) < 0.05f);
			Assert.Equal(0, logic.gewinnFormel(10));
			// Doubling the stakes to 200 while winnings stay at 100 turns that same roll from a
			// loss into a win of 14 to 17 on a stake of 10.
			play.Set("geld_eingesetzt", "200");
			play.Seed(() => Math.Abs(UnityEngine.Random.Range(0f, 1f) - 0.5f) < 0.05f);
			Assert.InRange(logic.gewinnFormel(10), 14, 17);

			// From the fifth game on, the warning that followed the first one is followed by another.
			play.Set("tutorial_warnGambling", "2");
			logic.gewinnFormel(10);
			// The warning is delayed, so the wait of just over three seconds comes before look can
			// show it.
			Assert.Contains(play.Says(play.Dialogs.Tutorial["tut_lotgamble"]), play.Run("wait 3.1", "look"));
		}
	}

	[Fact]
	public void CravingRatesHaveCapsAndFloors()
	{
		using (Play play = new Play())
		{
			play.NewGame();
			MainGameLogic logic = play.Get<MainGameLogic>();
			play.Set("suchtdruck", "100");
			play.Set("suchtdruckProTick", "0.45");
			// From 0.45, an increase of 2 stops at the cap of 0.5, and the decrease below stops at
			// the floor of 0.01 instead of reaching zero or less.
			logic.proTickZunahme(2);
			Assert.Equal("0.5", play.Stat("suchtdruckProTick"));
			logic.proTickAbnahme(1);
			Assert.Equal("0.01", play.Stat("suchtdruckProTick"));
			play.Set("suchtdruck", "80");
			// With these arguments craving falls from 80 to 72; the second call cuts far more and
			// stops at 0 rather than going negative.
			logic.DruckAbnahme(30, 5, 10, 20);
			Assert.Equal("72", play.Stat("suchtdruck"));
			logic.DruckAbnahme(30, 10, 10, 200);
			Assert.Equal("0", play.Stat("suchtdruck"));
		}
	}

	[Fact]
	public void GameStatsReportsUnknownStatsAndRanksTopScores()
	{
		using (Play play = new Play())
		{
			GameStats stats = play.Get<GameStats>();
			// An unknown stat gives back an error text instead of throwing.
			Assert.StartsWith("ERROR - no stat with name 'nix' found", stats.getStat("nix"));
			stats.resetTopscores();
			// After the reset, Tonto leads with 5000 and Marius is third with 2500. Anna's 3000
			// moves in second, and Bert's equal 2500 does not push Marius out, so a tie keeps the
			// existing entry.
			stats.addTopscore(3000, "Anna");
			stats.addTopscore(2500, "Bert");
			Assert.Equal(new[] { "Tonto", "Anna", "Marius" }, new[] { stats.TopScores["topPlayer1"], stats.TopScores["topPlayer2"], stats.TopScores["topPlayer3"] });
			Assert.Equal(new[] { "5000", "3000", "2500" }, new[] { stats.TopScores["topScore1"], stats.TopScores["topScore2"], stats.TopScores["topScore3"] });
			stats.addTopscore(6000, "Carl");
			// Carl's 6000 becomes the top entry, and the main menu's highscore list shows it after
			// Weiter.
			Assert.Contains("1-Menu/Highscores/Name1: Carl", play.Run("click Weiter", "look"));
		}
	}

	[Fact]
	public void OpeningHoursAndBedtime()
	{
		using (Play play = new Play())
		{
			play.NewGame();
			play.Set("t_day", "6");
			// The edges tested are the supermarket open from 9 through 16, the casino opening at
			// 20, and counselling open from 8 through 17.
			foreach ((string place, string hour, bool open) in new[] {
				("1-Supermarkt", "8", false), ("1-Supermarkt", "9", true), ("1-Supermarkt", "16", true), ("1-Supermarkt", "17", false),
				("4-Casino", "19", false), ("4-Casino", "20", true),
				("6-Beratung", "7", false), ("6-Beratung", "8", true), ("6-Beratung", "17", true), ("6-Beratung", "18", false) })
			{
				play.Set("t_hour", hour);
				// Each visit goes home first and then back out through the map, so every check
				// enters the place fresh at the new hour.
				play.Run("wait 1", "click Karte", "wait 0.5", "click 0-Wohnung", "wait 1", "click Karte", "wait 0.5", "click " + place, "wait 0.1");
				// Substring(2) drops the number prefix such as "1-" to get the name of the place's
				// scene object.
				Assert.True(open == play.Object(place.Substring(2)).activeSelf, place + " at " + hour);
				if (!open)
				{
					// A closed place leaves a dialog up, and OK clears it before the next case.
					play.Run("click OK");
				}
			}
			play.Run("wait 1", "click Karte", "wait 0.5", "click 0-Wohnung");
			play.Set("t_hour", "17");
			play.Set("t_minute", "59");
			// At 17:59 Tonto refuses bed, and from 18:00 sleeping is allowed and moves the game on
			// to day 7.
			Assert.Contains(play.Says(play.Dialogs.Tonto["nicht_schlafen"]), play.Run("click Bett", "wait 0.1", "click A1", "look"));
			play.Set("t_hour", "18");
			play.Set("t_minute", "0");
			play.Run("click OK", "click Bett", "wait 0.1", "click A1", "wait 3");
			Assert.Equal("7", play.Stat("t_day"));
		}
	}

	[Fact]
	public void SelfTestEvaluatesTheYesAnswers()
	{
		using (Play play = new Play())
		{
			play.NewGame();
			play.Set("t_day", "6");
			play.Set("t_hour", "9");
			play.Run("wait 1", "click Karte", "wait 0.5", "click 6-Beratung", "click Selbsttest", "wait 0.1", "click A2", "wait 0.1", "click A1", "wait 0.1");
			// The answers A2, A1 and A2 lead to the evaluation text testAuswertung_2 and leave the
			// count at 2.
			Assert.Contains(play.Says(play.Dialogs.Berater["testAuswertung_2"]), play.Run("click A2", "look"));
			Assert.Equal("2", play.Stat("selbsttests"));
			Assert.Equal("0", play.Stat("selbsttestAntwortJa"));
			// Spent for today: the button stays hidden, and from eight tests on for good.
			Assert.DoesNotContain("[click] Selbsttest", play.Run("click OK", "look"));
			// With selbsttestToday at 2 the button shows again, but eight total tests hide it
			// whatever today's value is.
			play.Set("selbsttestToday", "2");
			Assert.Contains("[click] Selbsttest", play.Run("look"));
			play.Set("selbsttests", "8");
			Assert.DoesNotContain("[click] Selbsttest", play.Run("look"));
		}
	}

	[Fact]
	public void QuizAnswersAndTheMissionsEnd()
	{
		using (Play play = new Play())
		{
			play.NewGame();
			play.Set("t_day", "6");
			play.Set("schulden_strom", "0");
			play.Set("mariusMissionStarted", "1");
			play.Set("blog_gestartet", "1");
			play.Set("allowBlogToday", "1");
			play.Set("blog", "4");
			string quiz = play.Run("click PC", "wait 0.1", "click Blog", "look");
			// Whichever of the two answers is not the right one is clicked as the wrong answer.
			string wrong = JobTests.RightAnswer(play, quiz, "q4") == "Antwort1" ? "Antwort2" : "Antwort1";
			Assert.Contains(play.Says(play.Dialogs.Blog["quizFalsch"]), play.Run("click " + wrong, "look"));
			// A wrong answer uses up the day's blog allowance and leaves blog at 4, but the Blog
			// button still shows.
			Assert.Equal("0", play.Stat("allowBlogToday"));
			Assert.Equal("4", play.Stat("blog"));
			Assert.Contains("[click] Blog", play.Run("click OK", "look"));

			// The fourth right answer has Hengst arrested, and Marius calls; the fifth ends the mission.
			play.Set("allowBlogToday", "1");
			quiz = play.Run("click Blog", "look");
			play.Run("click " + JobTests.RightAnswer(play, quiz, "q4"));
			Assert.Equal("1", play.Stat("status_hengst"));
			// Closing the PC twice and waiting lets Marius's call come in.
			play.Run("click OK", "click Ausschalten", "click Ausschalten", "wait 1.1");
			Assert.Contains(play.Says(play.Dialogs.Marius["m_end"]), play.Run("click Abheben", "look"));
			Assert.Equal("2", play.Stat("mariusMissionStarted"));
			play.Set("allowBlogToday", "1");
			quiz = play.Run("click Auflegen", "click PC", "wait 0.1", "click Blog", "look");
			play.Run("click " + JobTests.RightAnswer(play, quiz, "q5"));
			// Marius's mission moves from 2 to 3, and blog reaches 5.
			Assert.Equal("3", play.Stat("mariusMissionStarted"));
			Assert.Equal("5", play.Stat("blog"));
		}
	}

	[Fact]
	public void InterimVerdictOnDayFive()
	{
		foreach ((string craving, string games, string career, string money, string expected) in new[] {
			("95", "5", "4", "0", "zwi_1_2zwi_2_3zwi_3_2"),
			("100", "3", "0", "1000", "zwi_1_3zwi_2_2zwi_3_3"),
			("10", "9", "0", "0", "zwi_1_1zwi_2_4zwi_3_4") })
		{
			using (Play play = new Play())
			{
				play.NewGame();
				play.Set("t_day", "5");
				play.Set("suchtdruck", craving);
				// A rate of 0 keeps craving at the set value while the clock runs to the call.
				play.Set("suchtdruckProTick", "0");
				play.Set("gspiele", games);
				play.Set("karriere", career);
				play.Set("geld", money);
				play.Set("t_minute", "5");
				// The expected key string is split on "zwi_", dropping the empty first piece, and
				// each piece is re-prefixed. For example, "zwi_1_2zwi_2_3zwi_3_2" gives three
				// texts that are joined in that order.
				string verdict = string.Concat(expected.Split("zwi_", StringSplitOptions.RemoveEmptyEntries).Select(key => play.Dialogs.Freundin["zwi_" + key]));
				Assert.Contains(play.Says(verdict), play.Run("wait 1.1", "click Abheben", "look"));
			}
		}
	}

	[Fact]
	public void GameEndVerdictAndScore()
	{
		using (Play play = new Play())
		{
			play.NewGame();
			play.Set("t_day", "6");
			play.Set("status_hengst", "1");
			// The first call is taken and hung up before the end stats are set.
			play.Run("wait 1.1", "click Abheben", "click Auflegen");
			play.Set("schulden_rahim", "1");
			play.Set("level_11meter", "2");
			play.Set("karriere", "4");
			play.Set("blog", "5");
			play.Set("geld", "-20");
			play.Set("suchtdruck", "100.5");
			play.Run("wait 1.1", "click Abheben");
			Assert.Contains(play.Says(play.Dialogs.Freundin["j_end_3"]), play.Run("look"));
			Assert.Contains(play.Says(play.Dialogs.Marius["m_end2"]), play.Run("click Auflegen", "wait 0.1", "click Abheben", "look"));
			Assert.Equal("1", play.Stat("gameEnd_mariusCalled"));
			string[] lines = { "end_sucht5", "end_urlaub3", "end_hengst3", "end_schulden2", "end_freunde1", "end_karriere1", "end_blog5" };
			// The verdict has one Auswertung line per topic, joined with spaces as look prints
			// them.
			string verdict = string.Join(" ", lines.Select(key => play.Says(play.Dialogs.Auswertung[key])));
			string end = play.Run("click Auflegen", "look");
			// The trailing newline makes the verdict the whole Auswertung line, not just its
			// start.
			Assert.Contains("3-GameEnd/Auswertung: " + verdict + "\n", end);
			Assert.Contains("3-GameEnd/Punkte: 0", end);
			Assert.Equal("0", play.Stat("score"));
		}
		using (Play paid = new Play())
		{
			paid.NewGame();
			// With the Hengst debt at 0 and money on hand, the ending takes Hengst's call and his
			// first evaluation line instead.
			paid.Set("schulden_hengst", "0");
			paid.Set("geld", "100");
			paid.Set("suchtdruck", "100.5");
			Assert.Contains(paid.Says(paid.Dialogs.Hengst["h_end_1_1"]), paid.Run("wait 1.1", "click Abheben", "click Auflegen", "wait 0.1", "click Abheben", "look"));
			Assert.Contains(paid.Says(paid.Dialogs.Auswertung["end_hengst1"]), paid.Run("click Auflegen", "look"));
		}
	}

	[Fact]
	public void JobCountdownAndPromotions()
	{
		using (Play play = new Play())
		{
			play.NewGame();
			play.Set("t_day", "6");
			play.Set("t_hour", "9");
			play.Set("karriere", "1");
			// A missed drop costs a second; when the time runs out there is no bonus.
			Assert.Contains("Minigames/GameClock/Countdown: 29", play.Run("wait 1", "click Karte", "wait 0.5", "click 1-Supermarkt", "click Regale", "drag Ware1 0 0", "look"));
			// Waiting 30 seconds lets the countdown run out, so the result has no bonus.
			string result = play.Run("wait 30", "look");
			Assert.DoesNotContain("Bonus", result);
			Assert.Contains("Geld verdient: 70€", result);
			Assert.Equal("95", play.Stat("geld"));
			Assert.Contains(play.Says(play.Dialogs.Job["karriereUpKasse"]), result);
			Assert.Equal("2", play.Stat("karriere"));
			Assert.False(play.Object("JobRegale").activeSelf);
			// After the job closes, Ware1 is back at x 2.
			Assert.Equal(2f, play.Object("Ware1").transform.localPosition.x);
			// The next career step brings its own job, and after noon none is started.
			play.Set("t_day", "7");
			play.Set("t_hour", "13");
			play.Set("jobToday", "1");
			// At 13:00 the next step's job, Kasse, is refused as too late.
			Assert.Contains(play.Says(play.Dialogs.Job["zuSpaet"]), play.Run("click OK", "click Kasse", "look"));
		}
	}

	[Fact]
	public void StreetFightRefusals()
	{
		using (Play play = new Play())
		{
			play.NewGame();
			play.Set("t_day", "6");
			play.Set("t_hour", "19");
			Assert.Contains(play.Says(play.Dialogs.Gamble["streetfight_evening"]), play.Run("wait 1", "click Karte", "wait 0.5", "click 5-Gasse", "click Strassenkampf", "look"));
			play.Set("t_hour", "22");
			play.Set("status_hengst", "1");
			// At 22 the evening refusal no longer applies, but status_hengst 1 brings a different
			// refusal.
			Assert.Contains(play.Says(play.Dialogs.Gamble["streetfight_nope"]), play.Run("click OK", "click Strassenkampf", "look"));
		}
	}
}
