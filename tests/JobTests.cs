/*
 * Drives the game through the Play host, one fact per job. Each test opens a Play in a using block
 * and feeds it text commands: click a label, type into a field, slide, drag, tap, wait some
 * seconds, or look. It then asserts on the text Run returns, on stored stats read with Stat, and
 * on scene objects. Set overwrites a stat mid-game, so a test can jump to a day, an hour, an
 * amount of money or a craving level instead of playing there. Seed is handed a condition on
 * UnityEngine.Random draws to force a chance event. Play can also take an action, used here to
 * write preferences or copy save files, so that it starts from saved data.
 */
using System.Globalization;
using Xunit;

// One test a job of shared/JOBS.md, played through the host's scene.
public class JobTests
{
	[Fact]
	public void StartAndMenu()
	{
		// With nothing stored yet, the first screen holds only the Weiter button, and the menu
		// shows the default highscore list, led by Tonto, with loading disabled.
		using (Play fresh = new Play())
		{
			Assert.Equal("[click] Weiter\n", fresh.Run("look"));
			string menu = fresh.Run("click Weiter", "look");
			Assert.Contains("1-Menu/Highscores/Name1: Tonto", menu);
			Assert.Contains("[click] Spiel laden (disabled)", menu);
		}
		// The action writes durchgespielt as 0 and a first highscore of Anna with 300, then
		// flushes the preferences so the menu can read them back.
		using (Play saved = new Play(() =>
		{
			PreviewLabs.PlayerPrefs.SetString("durchgespielt", "0");
			PreviewLabs.PlayerPrefs.SetString("topPlayer1", "Anna");
			PreviewLabs.PlayerPrefs.SetString("topScore1", "300");
			PreviewLabs.PlayerPrefs.Flush();
		}))
		{
			string menu = saved.Run("click Weiter", "look");
			Assert.Contains("1-Menu/Highscores/Name1: Anna", menu);
			Assert.Contains("1-Menu/Highscores/Punkte1: 300", menu);
			// The newline after the label restricts the match to the enabled button, since the
			// disabled one carries a suffix after the label.
			Assert.Contains("[click] Spiel laden\n", menu);
		}
	}

	[Fact]
	public void NewGame()
	{
		using (Play play = new Play())
		{
			// This is the full path from the splash screen into the flat: the name typed into
			// PName is stored as player_name, and the HUD starts at 07:01 with € 25.
			string shown = play.Run("click Weiter", "click Neues Spiel", "type PName Hans", "click Los", "look");
			Assert.Contains("Hallo, Hans!", shown);
			Assert.Contains("[click] A1", shown);
			Assert.Contains("Location/Wohnung/Ort: Wohnung", shown);
			Assert.Contains("2-Game/TimeDisplay: 07:01", shown);
			Assert.Contains("2-Game/guiGeld: € 25", shown);
			Assert.Equal("Hans", play.Stat("player_name"));
			Assert.Equal("0", play.Stat("durchgespielt"));
		}
	}

	[Fact]
	public void StartTutorial()
	{
		using (Play play = new Play())
		{
			// A1 starts the tutorial. The later Weiter clicks, each batch followed by a short
			// wait, step through it, and each stage's arrow or effect is checked as it appears.
			string first = play.Run("click Weiter", "click Neues Spiel", "type PName Hans", "click Los", "click A1", "look");
			Assert.Contains(play.Says(play.Dialogs.Tutorial["tut1_en"]), first);
			Assert.Contains("Engel/Name: Engel", first);
			play.Run("click Weiter", "click Weiter", "wait 0.1");
			Assert.True(play.Object("PfeilPegel").activeSelf);
			play.Run("click Weiter", "click Weiter", "wait 0.1");
			Assert.True(play.Get<UnityEngine.ParticleSystem>("SuchtdruckSteam").isPlaying);
			play.Run("click Weiter", "click Weiter", "click Weiter", "wait 0.1");
			Assert.True(play.Object("PfeilInfoleiste").activeSelf);
			play.Run("click Weiter", "click Weiter", "wait 0.1");
			Assert.True(play.Object("PfeilPegel2").activeSelf);
			string last = play.Run("click Weiter", "look");
			Assert.Contains(play.Says(play.Dialogs.Tutorial["tut11_te"]), last);
			Assert.Contains("Teufel/Name: Teufel", last);
			// The tutorial's last line comes from Teufel, and tutorial_main is stored as 1 once
			// that line is reached.
			Assert.Equal("1", play.Stat("tutorial_main"));
			play.Run("click Weiter", "wait 3");
			// Three seconds later the minute reads 3 to 5, so the clock runs after the tutorial
			// closes, at about one game minute per second.
			Assert.InRange(int.Parse(play.Stat("t_minute")), 3, 5);
		}
		using (Play optOut = new Play())
		{
			// NewGame is the Play shortcut for the start; it leaves tutorial_optout at 1, and the
			// clock runs without any tutorial.
			optOut.NewGame();
			Assert.Equal("1", optOut.Stat("tutorial_optout"));
			optOut.Run("wait 2");
			Assert.InRange(int.Parse(optOut.Stat("t_minute")), 2, 4);
		}
	}

	[Fact]
	public void ClockAndCraving()
	{
		using (Play play = new Play())
		{
			play.NewGame();
			play.Set("t_day", "6");
			string hud = play.Run("wait 10", "look");
			float craving = float.Parse(play.Stat("suchtdruck"));
			int minutes = int.Parse(play.Stat("t_minute"));
			// Here the craving grows by 0.1 times 0.9, that is 0.09 a minute, from 50; after 10
			// minutes it reads 50.9, compared to three decimals.
			Assert.Equal(50f + minutes * 0.1f * 0.9f, craving, 3);
			Assert.Contains("2-Game/TimeDisplay: 07:" + minutes.ToString("00"), hud);
			Assert.Contains("2-Game/guiTag: Tag 6", hud);
			// The HUD prints the craving with two decimals, so 50.9 shows as 50.90.
			Assert.Contains("2-Game/SuchtdruckValue: " + craving.ToString("F2"), hud);
			// The mask of the craving bar is 2.82 units high per point, so 50.9 gives 143.54 and
			// 100 points give 282.
			Assert.Equal(craving * 2.82f, play.Object("SuchtdruckMask").GetComponent<UnityEngine.RectTransform>().sizeDelta.y, 2);
			// A comma locale stores and reads the craving alike.
			CultureInfo.CurrentCulture = new CultureInfo("de-DE");
			play.Run("wait 10");
			// The culture is set back before the stat is parsed, because float.Parse reads with
			// the current culture; under de-DE it would take the point in 50.9 as a group
			// separator.
			CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
			minutes = int.Parse(play.Stat("t_minute"));
			Assert.Equal(50f + minutes * 0.1f * 0.9f, float.Parse(play.Stat("suchtdruck")), 3);

			// A craving of 75.5 is enough to show the pressure overlay after the next tick.
			play.Set("suchtdruck", "75.5");
			play.Run("wait 1.1");
			Assert.True(play.Object("DruckOverlay").activeSelf);
			play.Set("suchtdruck", "89.95");
			// The warning reads the craving stored by the tick before.
			Assert.Contains(play.Says(play.Dialogs.Tutorial["tut_druck"]), play.Run("wait 2.1", "look"));
			play.Run("click Weiter");
			// At the rate of 0.09 a tick checked above, 99.95 becomes 100.04, which brings up
			// 3-GameEnd and stores gameEnd_bad as 1.
			play.Set("suchtdruck", "99.95");
			play.Run("wait 1.1");
			Assert.True(play.Object("3-GameEnd").activeSelf);
			Assert.Equal("1", play.Stat("gameEnd_bad"));
		}
	}

	[Fact]
	public void MapAndPlaces()
	{
		using (Play play = new Play())
		{
			play.NewGame();
			// With the map closed, no place is on the screen.
			string closed = play.Run("wait 1", "click 2-Spielhalle", "look");
			Assert.Contains("Location/Wohnung/Ort: Wohnung", closed);
			Assert.DoesNotContain("[click] 2-Spielhalle", closed);
			// Turning the opt-out off lets the map's own tutorial text appear the next time the
			// map opens.
			play.Set("tutorial_optout", "0");
			// On day 1 the map shows neither the alley (from day 2) nor the counselling (from day 3).
			string map = play.Run("wait 1", "click Karte", "wait 0.5", "look");
			Assert.Contains(play.Says(play.Dialogs.Tutorial["tut_map"]), map);
			Assert.Contains("[click] 4-Casino", map);
			Assert.DoesNotContain("[click] 5-Gasse", map);
			Assert.DoesNotContain("[click] 6-Beratung", map);
			// After the tutorial text, 7-Zurueck leaves the map. Day 6 and the opt-out then make
			// each place greet with its own dialog, which is closed with OK before the next trip.
			play.Run("click Weiter", "click 7-Zurueck");
			play.Set("t_day", "6");
			play.Set("tutorial_optout", "1");
			Assert.Contains(play.Says(play.Dialogs.Map["smarkt"]), play.Run("wait 1", "click Karte", "wait 0.5", "click 1-Supermarkt", "look"));
			Assert.Contains(play.Says(play.Dialogs.Map["casino"]), play.Run("click OK", "wait 1", "click Karte", "wait 0.5", "click 4-Casino", "look"));
			Assert.Contains(play.Says(play.Dialogs.Map["beratung"]), play.Run("click OK", "wait 1", "click Karte", "wait 0.5", "click 6-Beratung", "look"));

			string park = play.Run("click OK", "wait 1", "click Karte", "wait 0.5", "click 3-Park", "look");
			Assert.Contains("music: Musik0", park);
			Assert.Contains("[click] Marius", park);
			// By day the park shows Marius and its parkTagFreunde background, and clicking him
			// takes him off the screen.
			Assert.Equal("parkTagFreunde", play.Object("Park").transform.Find("BG").GetComponent<UnityEngine.SpriteRenderer>().sprite.name);
			Assert.DoesNotContain("[click] Marius", play.Run("click Marius", "wait 0.1", "look"));
			play.Run("click X");

			// Poker stays hidden until the stakes stat is set to 250. The look that follows needs
			// no new trip, so the room picks up the stat while it is open.
			Assert.DoesNotContain("[click] Poker", play.Run("wait 1", "click Karte", "wait 0.5", "click 2-Spielhalle", "look"));
			play.Set("geld_eingesetzt", "250");
			Assert.Contains("[click] Poker", play.Run("look"));
			// At 20 o'clock the park switches to its parkNacht background without Marius, and
			// Hengst is offered in the alley.
			play.Set("t_hour", "20");
			string night = play.Run("wait 1", "click Karte", "wait 0.5", "click 3-Park", "look");
			Assert.DoesNotContain("[click] Marius", night);
			Assert.Equal("parkNacht", play.Object("Park").transform.Find("BG").GetComponent<UnityEngine.SpriteRenderer>().sprite.name);
			Assert.Contains("[click] Hengst", play.Run("wait 1", "click Karte", "wait 0.5", "click 5-Gasse", "look"));
		}
	}

	[Fact]
	public void Sleep()
	{
		using (Play play = new Play())
		{
			play.NewGame();
			play.Set("t_day", "6");
			// On day 6, shortly after 07:00, the bed is refused with nicht_schlafen.
			Assert.Contains(play.Says(play.Dialogs.Tonto["nicht_schlafen"]), play.Run("click Bett", "wait 0.1", "click A1", "look"));
			// At 22 o'clock with a craving of 95, sleeping works. Both daily flags are set to 0 so
			// that their reset can be seen.
			play.Set("t_hour", "22");
			play.Set("suchtdruck", "95");
			play.Set("mariusActionToday", "0");
			play.Set("jobToday", "0");
			string night = play.Run("click OK", "click Bett", "wait 0.1", "click A1", "wait 1.5", "look");
			Assert.Contains("PopNacht(Clone)/Tag: TAG 7", night);
			// After the night popup, the next day starts at 07:00, the craving comes back as 90
			// from 95, and both flags are 1 again.
			play.Run("wait 3");
			Assert.Equal("7", play.Stat("t_day"));
			Assert.Equal("7", play.Stat("t_hour"));
			Assert.Equal("0", play.Stat("t_minute"));
			Assert.Equal("90", play.Stat("suchtdruck"));
			Assert.Equal("1", play.Stat("mariusActionToday"));
			Assert.Equal("1", play.Stat("jobToday"));
		}
	}

	[Fact]
	public void Gambling()
	{
		using (Play play = new Play())
		{
			play.NewGame();
			play.Set("t_day", "6");
			// With 25 € in hand, the slot machine's stake slider runs from 1 to 15 and starts at
			// 1.
			Assert.Contains("[slide] Einsatz 1..15 = 1", play.Run("wait 1", "click Karte", "wait 0.5", "click 2-Spielhalle", "click Automat", "look"));
			// The first game always wins: round(10 * 2.4 - 1) = 23 for a stake of 10, 13 net.
			string result = play.Run("slide Einsatz 10", "click Spielen", "wait 2", "look");
			Assert.Contains("PopAutomat(Clone)/Gewonnen/Betrag: 13 €", result);
			Assert.Contains("analytics: Gluecksspiel {Typ: automat, Einsatz: 10}", result);
			// The 25 € start money plus the 13 € net win gives 38.
			Assert.Equal("38", play.Stat("geld"));
			Assert.Equal("1", play.Stat("gspiele"));
			// The win lowers the craving below its start of 50 but raises suchtdruckProTick above
			// 0.1.
			Assert.True(float.Parse(play.Stat("suchtdruck")) < 50f);
			Assert.True(float.Parse(play.Stat("suchtdruckProTick")) > 0.1f);
			// Three seconds later the tutorial comments on the first gamble, and the two clicks
			// close that text.
			Assert.Contains(play.Says(play.Dialogs.Tutorial["tut_firstgamble1"]), play.Run("wait 3", "look"));
			play.Run("click Weiter", "click Weiter");

			// A police raid at poker takes the money and adds it to the stakes, which keep poker open.
			play.Set("geld", "100");
			// Stakes of 260 keep poker open, and a stake of 50 out of the 100 € in hand is set
			// before the raid.
			play.Set("geld_eingesetzt", "260");
			play.Run("wait 0.1", "click Poker", "slide Einsatz 50");
			// The condition names the draw that is wanted: a roll of at most 8 from Range(0, 100),
			// which is the raid case.
			play.Seed(() => UnityEngine.Random.Range(0, 100) <= 8);
			Assert.Contains(play.Says(play.Dialogs.Barkeeper["polizei"]), play.Run("click Spielen", "wait 1", "look"));
			// The raid takes all 100 €, not only the 50 staked, and adds them to the 260 for 360;
			// poker is still offered afterwards.
			Assert.Equal("0", play.Stat("geld"));
			Assert.Equal("360", play.Stat("geld_eingesetzt"));
			string broke = play.Run("click OK", "wait 1", "click Karte", "wait 0.5", "click 2-Spielhalle", "look");
			Assert.Contains("[click] Poker", broke);

			// With no money the slider range shrinks to 0..0, and playing is refused with
			// spiel_teuer.
			Assert.Contains("[slide] Einsatz 0..0 = 0", play.Run("click Automat", "look"));
			Assert.Contains(play.Says(play.Dialogs.Tonto["spiel_teuer"]), play.Run("click Spielen", "wait 1", "look"));
		}
	}

	[Fact]
	public void StreetFight()
	{
		using (Play play = new Play())
		{
			play.NewGame();
			play.Set("t_day", "6");
			play.Set("t_hour", "12");
			// At noon the street fight is refused with its daytime text; at 21 o'clock it opens.
			Assert.Contains(play.Says(play.Dialogs.Gamble["streetfight_day"]), play.Run("wait 1", "click Karte", "wait 0.5", "click 5-Gasse", "click Strassenkampf", "wait 1", "look"));
			play.Set("t_hour", "21");
			play.Set("geld", "100");
			// Money equal to the minimum stake is enough.
			Assert.Contains("[slide] Einsatz 100..100 = 100", play.Run("click OK", "click Strassenkampf", "look"));
			// The first pick may fall on the last of the scene's four animals.
			play.Seed(() => UnityEngine.Random.Range(0, 4) == 3);
			Assert.Contains("PopFighter(Clone)/Tier1/Text: Hamster", play.Run("click Spielen", "wait 1", "look"));
			// Range(1, 3) gives 1 or 2, and 1 is the winning case here: money goes from 100 to
			// 150, shown as 50 € won, and the fight counts in gspiele.
			play.Seed(() => UnityEngine.Random.Range(1, 3) == 1);
			Assert.Contains("PopFighter(Clone)/Gewonnen/Betrag: 50 €", play.Run("click Tier1", "wait 5", "look"));
			Assert.Equal("150", play.Stat("geld"));
			Assert.Equal("1", play.Stat("gspiele"));
		}
	}

	[Fact]
	public void Job()
	{
		using (Play play = new Play())
		{
			play.NewGame();
			play.Set("t_day", "6");
			play.Set("t_hour", "9");
			// At 9 o'clock on day 6 the supermarket shows only the first check mark.
			play.Run("wait 1", "click Karte", "wait 0.5", "click 1-Supermarkt", "wait 1");
			Assert.True(play.Object("Haken1").activeSelf);
			Assert.False(play.Object("Haken2").activeSelf);
			// The shelf game gives 30 seconds, and placing all three wares one second into it
			// earns the speed bonus.
			Assert.Contains("Minigames/GameClock/Countdown: 30", play.Run("click Regale", "look"));
			string result = play.Run("drag Ware1 2 2", "drag Ware2 4 2", "drag Ware3 6 2", "wait 1", "look");
			Assert.Contains("Bonus für Schnelligkeit!", result);
			Assert.Contains("Geld verdient: 43€", result);
			// The shift ends at 16 o'clock and raises karriere to 1; the 25 € start money plus the
			// 43 € earned gives 68.
			Assert.Equal("16", play.Stat("t_hour"));
			Assert.Equal("1", play.Stat("karriere"));
			// The early-finish bonus is paid too.
			Assert.Equal("68", play.Stat("geld"));
			// A second shift on the same day is refused with schonGearbeitet.
			Assert.Contains(play.Says(play.Dialogs.Job["schonGearbeitet"]), play.Run("click OK", "click Regale", "wait 1", "look"));
		}
	}

	[Fact]
	public void TillTheft()
	{
		using (Play play = new Play())
		{
			play.NewGame();
			play.Set("t_day", "6");
			play.Set("t_hour", "9");
			play.Set("geld", "100");
			play.Set("karriere", "3");
			play.Run("wait 1", "click Karte", "wait 0.5", "click 1-Supermarkt", "wait 0.1", "click Kassenschublade", "wait 0.1");
			// Caught with a chance of 25 + day in 100.
			play.Seed(() => UnityEngine.Random.Range(0, 100) < 31);
			Assert.Contains(play.Says(play.Dialogs.Job["polizei"]), play.Run("click A1", "look"));
			// When caught, the player loses half of the 100 € and all career levels, with karriere
			// going from 3 to 0.
			Assert.Equal("50", play.Stat("geld"));
			Assert.Equal("0", play.Stat("karriere"));
			play.Run("click OK", "click Kassenschublade", "wait 0.1");
			// When not caught, the take lands between 1 and 9 € on top of the 50 left.
			play.Seed(() => UnityEngine.Random.Range(0, 100) >= 31);
			play.Run("click A1");
			Assert.InRange(int.Parse(play.Stat("geld")), 51, 59);
		}
	}

	[Fact]
	public void Friends()
	{
		using (Play play = new Play())
		{
			play.NewGame();
			play.Set("t_day", "6");
			play.Set("t_hour", "8");
			// At 8 o'clock Marius greets with mood2. The two answer sequences then change the
			// money by 20 each way, from 25 to 45 and back to 25.
			Assert.Contains(play.Says(play.Dialogs.Marius["mood2"]), play.Run("wait 1", "click Karte", "wait 0.5", "click 3-Park", "click Marius", "wait 1", "look"));
			play.Run("click A2", "wait 1", "click A1", "wait 1", "click OK");
			Assert.Equal("45", play.Stat("geld"));
			play.Run("click Marius", "wait 1", "click A2", "wait 1", "click A2");
			Assert.Equal("25", play.Stat("geld"));

			float before = float.Parse(play.Stat("suchtdruck"));
			// The bars swing at their own depth under a parent set deeper.
			play.Object("11meter").transform.localPosition = new UnityEngine.Vector3(0, 0, 1);
			// The third sequence starts the penalty minigame: five shots, each made of two taps
			// and a wait for the shot to play out.
			play.Run("click Marius", "wait 1", "click A1", "wait 1.2");
			for (int shot = 0; shot < 5; shot++)
			{
				play.Run("tap", "tap", "wait 5.5");
			}
			string penalty = play.Run("look");
			Assert.Equal(0f, play.Object("Bar1").transform.localPosition.z);
			Assert.Contains("PopupMinigame(Clone)/MariusTexte/Treffer: ", penalty);
			// After the last shot the popup shows the hit count and an OK button; closing it
			// lowers the craving and sets mariusActionToday to 0.
			Assert.Contains("[click] OK", penalty);
			play.Run("click OK", "wait 1");
			Assert.True(float.Parse(play.Stat("suchtdruck")) < before);
			Assert.Equal("0", play.Stat("mariusActionToday"));

			// The hour is set back to 8 for Rahim, and 13 seconds of skating reach the next level
			// at 100 m, stored as level_skater 2.
			play.Set("t_hour", "8");
			string skate = play.Run("click Rahim", "wait 1", "click A1", "wait 13", "look");
			Assert.Contains("PopupMinigame(Clone)/RahimTexte/Levelaufstieg: Levelaufstieg bei 100m", skate);
			Assert.Contains("PopupMinigame(Clone)/RahimTexte/Level: 2", skate);
			Assert.Equal("2", play.Stat("level_skater"));
		}
	}

	[Fact]
	public void TableFootballAndClimbing()
	{
		using (Play play = new Play())
		{
			play.NewGame();
			play.Set("t_day", "6");
			float before = float.Parse(play.Stat("suchtdruck"));
			// Table football costs 5 €, from 25 to 20. It lowers the craving, logs its analytics
			// event, and its popup is gone after 2.5 seconds.
			string kicker = play.Run("wait 1", "click Karte", "wait 0.5", "click 2-Spielhalle", "click Kicker", "wait 0.1", "click A1", "look");
			Assert.Contains("analytics: Kicker", kicker);
			Assert.NotNull(UnityEngine.GameObject.Find("PopKicker(Clone)"));
			Assert.Equal("20", play.Stat("geld"));
			Assert.True(float.Parse(play.Stat("suchtdruck")) < before);
			play.Run("wait 2.5");
			Assert.Null(UnityEngine.GameObject.Find("PopKicker(Clone)"));

			// Climbing costs 10 €, from 20 to 10; with the money set to 0 it is refused with
			// spiel_teuer.
			string climbing = play.Run("wait 1", "click Karte", "wait 0.5", "click 3-Park", "click Kletterpark", "wait 0.1", "click A1", "look");
			Assert.Contains("analytics: Kletterpark", climbing);
			Assert.NotNull(UnityEngine.GameObject.Find("PopKlettern(Clone)"));
			Assert.Equal("10", play.Stat("geld"));
			play.Set("geld", "0");
			Assert.Contains(play.Says(play.Dialogs.Tonto["spiel_teuer"]), play.Run("wait 4", "click Kletterpark", "wait 0.1", "click A1", "look"));
		}
	}

	[Fact]
	public void Counselling()
	{
		using (Play play = new Play())
		{
			play.NewGame();
			play.Set("t_day", "6");
			play.Set("t_hour", "9");
			play.Set("suchtdruck", "80");
			// At a craving of 80, the first visit opens with visit1 and shows its first answer
			// text on A1.
			string visit = play.Run("wait 1", "click Karte", "wait 0.5", "click 6-Beratung", "click Berater", "wait 1", "look");
			Assert.Contains(play.Says(play.Dialogs.Berater["visit1"]), visit);
			Assert.Contains("A1/Text: " + play.Dialogs.Berater["visit1_t1"], visit);
			// The first answer halves the craving.
			play.Run("click A1");
			Assert.Equal(40f, float.Parse(play.Stat("suchtdruck")), 1);
			Assert.Contains(play.Says(play.Dialogs.Berater["visit1_a1"]), play.Run("wait 5.5", "look"));
			// visitBerater is called directly on the scene's Actions component for a second visit
			// on the same day, which is refused with noVisitToday.
			play.Get<Actions>().visitBerater(1);
			Assert.Contains(play.Says(play.Dialogs.Berater["noVisitToday"]), play.Run("wait 1", "look"));
			play.Run("click OK", "click OK");

			// The self test goes through two questions and then shows the first evaluation text.
			play.Run("click Selbsttest", "wait 1");
			Assert.Contains(play.Says(play.Dialogs.Berater["test1_2"]), play.Run("click A1", "wait 1", "look"));
			play.Run("click A1", "wait 1");
			Assert.Contains(play.Says(play.Dialogs.Berater["testAuswertung_1"]), play.Run("click A2", "wait 1", "look"));
			play.Run("click OK");

			// The info terminal opens on pc1, and going back from there shows pc19.
			Assert.Contains(play.Says(play.Dialogs.Berater["pc1"]), play.Run("click Infoterminal", "wait 1", "look"));
			Assert.Contains(play.Says(play.Dialogs.Berater["pc19"]), play.Run("click Zurueck", "look"));
		}
	}

	[Fact]
	public void PowerBillAndPC()
	{
		using (Play play = new Play())
		{
			play.NewGame();
			play.Set("t_day", "6");
			// Before the bill is paid the PC is dead, and with 25 € the payment is refused without
			// the analytics event.
			Assert.Contains(play.Says(play.Dialogs.Tonto["pc_tot"]), play.Run("click PC", "wait 1", "look"));
			string refused = play.Run("click OK", "click Stromrechnung", "wait 1", "click A1", "wait 1", "look");
			Assert.Contains(play.Says(play.Dialogs.Tonto["strom_teuer"]), refused);
			Assert.DoesNotContain("analytics: Stromrechnung bezahlt", refused);
			// With 100 € at noon, the bill is paid and takes 50 €.
			play.Set("geld", "100");
			play.Set("t_hour", "12");
			// Paid at midday, the flat has its day picture with power at once.
			string paid = play.Run("click OK", "click Stromrechnung", "wait 1", "click A1", "look");
			Assert.Contains("analytics: Stromrechnung bezahlt", paid);
			Assert.Contains("Location/Wohnung/BG: [wohnungTagMitStrom]", paid);
			Assert.Equal("50", play.Stat("geld"));
			// The hotspots are hidden under the open PC, and nothing is thrown.
			string pc = play.Run("click OK", "wait 1", "click PC", "wait 1", "look");
			Assert.Contains("[click] Online-Poker", pc);
			Assert.DoesNotContain("[click] Bett", pc);
		}
	}

	[Fact]
	public void TontosPCAndBlog()
	{
		using (Play play = new Play())
		{
			play.NewGame();
			play.Set("t_day", "6");
			play.Set("t_hour", "8");
			// A power debt of 0 lets the PC start; without Marius's mission, the blog only shows
			// noMission.
			play.Set("schulden_strom", "0");
			Assert.Contains(play.Says(play.Dialogs.Blog["noMission"]), play.Run("click PC", "wait 0.1", "click Blog", "look"));
			Assert.Contains(play.Says(play.Dialogs.Tonto["system_settings"]), play.Run("click OK", "click Einstellungen", "look"));
			Assert.Contains("PopupGamble(Clone)/Spiel: Online-Poker", play.Run("click OK", "click Online-Poker", "look"));
			// X closes the poker popup, and Ausschalten turns the PC off.
			play.Run("click X", "click Ausschalten", "wait 0.1");

			// Marius asks for help on day 4; his mission button starts the blog.
			play.Set("mariusMissionStarted", "1");
			play.Set("allowBlogToday", "1");
			Assert.Contains(play.Says(play.Dialogs.Marius["helfen1"]), play.Run("wait 1", "click Karte", "wait 0.5", "click 3-Park", "wait 0.1", "click Mission", "look"));
			// Back home, the blog opens the first research quiz, with its hint in Notiz1.
			string quiz = play.Run("click OK", "wait 1", "click Karte", "wait 0.5", "click 0-Wohnung", "wait 0.1", "click PC", "wait 0.1", "click Blog", "look");
			Assert.Contains("PC/Quiz/QuizTitle: RECHERCHE #1", quiz);
			Assert.Contains("TontoPC/Notiz1/Text: " + play.Says(play.Dialogs.Blog["q1_hint"]), quiz);
			string right = RightAnswer(play, quiz, "q1");
			// Picking the right answer stores blog as 2.
			Assert.Contains(play.Says(play.Dialogs.Blog["quizKorrekt"]), play.Run("click " + right, "look"));
			Assert.Equal("2", play.Stat("blog"));
			// Fifteen seconds later the blog page shows the entry and the Eintrag1 button, and the
			// note's A1 opens the URL of the first blog entry.
			string typed = play.Run("click OK", "wait 15", "look");
			Assert.Contains("TontoPC/BlogSeite/BlogMessage: " + play.Says(play.Dialogs.Blog["q1_blog"]), typed);
			Assert.Contains("[click] Eintrag1", typed);
			Assert.Contains("open url: " + play.Dialogs.Urls["url_blog1"], play.Run("click Notiz1", "wait 0.1", "click A1"));
		}
	}

	// The Antwort button that shows the quiz's right answer, its "_a4" text.
	public static string RightAnswer(Play play, string shown, string quiz)
	{
		string right = play.Says(play.Dialogs.Blog[quiz + "_a4"]);
		for (int n = 1; n <= 4; n++)
		{
			// The trailing newline ends the match at the end of the printed line, so an answer
			// whose text only begins with the right one is not taken.
			if (shown.Contains("Quiz/Antwort" + n + "/Text: " + right + "\n"))
			{
				return "Antwort" + n;
			}
		}
		// When no button shows the right answer, the method returns null, which leaves the click
		// command without a name.
		return null;
	}

	[Fact]
	public void Hengst()
	{
		using (Play play = new Play())
		{
			play.NewGame();
			play.Set("t_day", "6");
			play.Set("t_hour", "21");
			play.Set("geld", "1000");
			// At night with 1000 €, Hengst first raises the debt, and A2 pays it with all 1000 €.
			Assert.Contains(play.Says(play.Dialogs.Hengst["visit_schulden"]), play.Run("wait 1", "click Karte", "wait 0.5", "click 5-Gasse", "click Hengst", "look"));
			Assert.Contains(play.Says(play.Dialogs.Hengst["visit_schuldenZahlen"]), play.Run("click A2", "look"));
			Assert.Equal("0", play.Stat("geld"));
			// A1 then borrows again and gives 1000 € back, and the next visit asks for more.
			Assert.Contains(play.Says(play.Dialogs.Hengst["visit_neuSchulden"]), play.Run("click OK", "click Hengst", "wait 0.1", "click A1", "look"));
			Assert.Equal("1000", play.Stat("geld"));
			Assert.Contains(play.Says(play.Dialogs.Hengst["visit_mehrSchulden"]), play.Run("click OK", "click Hengst", "wait 0.1", "click A1", "look"));
			// The new loan costs what was lent to repay.
			play.Run("click OK", "click Hengst", "wait 0.1", "click A2");
			Assert.Equal("0", play.Stat("geld"));
			// Setting status_hengst to 1 turns the visit into visit_knast.
			play.Set("status_hengst", "1");
			Assert.Contains(play.Says(play.Dialogs.Hengst["visit_knast"]), play.Run("click OK", "click Hengst", "look"));
		}
	}

	[Fact]
	public void Barkeeper()
	{
		using (Play play = new Play())
		{
			play.NewGame();
			play.Set("t_day", "6");
			// The first and second visits to the barkeeper give visit0 and then visit1; stakes of
			// 250 switch him to the poker text.
			Assert.Contains(play.Says(play.Dialogs.Barkeeper["visit0"]), play.Run("wait 1", "click Karte", "wait 0.5", "click 2-Spielhalle", "click Barkeeper", "look"));
			Assert.Contains(play.Says(play.Dialogs.Barkeeper["visit1"]), play.Run("click OK", "click Barkeeper", "look"));
			play.Set("geld_eingesetzt", "250");
			Assert.Contains(play.Says(play.Dialogs.Barkeeper["poker"]), play.Run("click OK", "wait 0.1", "click Barkeeper", "look"));
		}
	}

	[Fact]
	public void PhoneCalls()
	{
		using (Play play = new Play())
		{
			play.NewGame();
			// Four seconds after a new game Hengst calls. On day 4 the call comes from Marius, and
			// answering it starts his mission; on day 5 the Freundin call gives the interim
			// verdict.
			Assert.Contains("PopupPhone(Clone)/Anrufer: Hengst", play.Run("wait 4", "look"));
			Assert.Contains(play.Says(play.Dialogs.Hengst["call_1"]), play.Run("click Abheben", "look"));
			play.Run("click Auflegen");
			play.Set("t_day", "4");
			play.Run("wait 1.1", "click Abheben");
			Assert.Equal("1", play.Stat("mariusMissionStarted"));
			Assert.Contains(play.Says(play.Dialogs.Marius["call_1_1"]), play.Run("look"));
			play.Set("t_day", "5");
			play.Run("click Auflegen", "wait 1.1");
			// The interim verdict: craving 50 maps to 2, no games, little money and no career.
			string verdict = play.Dialogs.Freundin["zwi_1_1"] + play.Dialogs.Freundin["zwi_2_1"] + play.Dialogs.Freundin["zwi_3_4"];
			Assert.Contains(play.Says(verdict), play.Run("click Abheben", "look"));
		}
	}

	[Fact]
	public void EventCard()
	{
		using (Play play = new Play())
		{
			play.NewGame();
			play.Set("t_day", "6");
			play.Set("gspiele", "5");
			play.Set("suchtdruck", "80");
			// Five games and a craving of 80 on day 6 bring up the event-card tutorial. Taking
			// card A1 raises the money from 25 to 50, counts one extra card and disables the
			// button.
			Assert.Contains(play.Says(play.Dialogs.Tutorial["tut_ereignis"]), play.Run("wait 1.1", "look"));
			Assert.Contains(play.Says(play.Dialogs.Tutorial["tut_ereignisAktion1"]), play.Run("click Weiter", "click Ereigniskarte", "look"));
			Assert.Contains("[click] Ereigniskarte (disabled)", play.Run("click A1", "look"));
			Assert.Equal("50", play.Stat("geld"));
			Assert.Equal("1", play.Stat("extracards"));
		}
	}

	[Fact]
	public void MoodsAndWardrobe()
	{
		using (Play play = new Play())
		{
			play.NewGame();
			play.Set("t_day", "6");
			// A craving of 50 shows head sprite set 2; at 90 the head moves to set 3 and the ET
			// image to set 2.
			Assert.Contains("Tonto/Kopf: [HeadSprites2]", play.Run("look"));
			play.Set("suchtdruck", "90");
			string craving = play.Run("look");
			Assert.Contains("Tonto/Kopf: [HeadSprites3]", craving);
			Assert.Contains("2-Game/ETImage: [ETSprites2]", craving);
			string dressed = play.Run("click Kleiderschrank", "click Kopf+", "click Koerper-", "click X", "look");
			Assert.Contains("Tonto/Kopf: [HeadSpritesB3]", dressed);
			Assert.Contains("Tonto/Koerper: [BodySpritesDet3]", dressed);
		}
	}

	[Fact]
	public void SaveAndLoad()
	{
		using (Play play = new Play())
		{
			play.NewGame();
			play.Set("geld", "77");
			// The money is set to 77 before the trip to the park and to 88 after it. The load
			// restores 88 in the Wohnung, so the save holds the state when leaving for the menu,
			// not at the trip.
			play.Run("wait 1", "click Karte", "wait 0.5", "click 3-Park");
			play.Set("geld", "88");
			play.Run("wait 1", "click Optionen", "click Hauptmenue");
			play.Run("click Spiel laden", "click A1", "wait 0.1");
			Assert.Equal("88", play.Stat("geld"));
			Assert.True(play.Object("Wohnung").activeSelf);

			// A second Play starts from copies of the first one's save files, so loading works
			// from those files.
			using (Play restarted = new Play(() => CopyFiles(play.Folder)))
			{
				restarted.Run("click Weiter", "click Spiel laden", "wait 0.1", "click A1", "wait 0.1");
				Assert.Equal("88", restarted.Stat("geld"));
				Assert.Equal("Hans", restarted.Stat("player_name"));
			}
		}
	}

	static void CopyFiles(string from)
	{
		// Only top-level files are copied, and File.Copy without its overwrite flag throws when a
		// file of the same name is already in persistentDataPath.
		foreach (string file in System.IO.Directory.GetFiles(from))
		{
			System.IO.File.Copy(file, System.IO.Path.Combine(UnityEngine.Application.persistentDataPath, System.IO.Path.GetFileName(file)));
		}
	}

	[Fact]
	public void GameEnd()
	{
		using (Play play = new Play())
		{
			play.NewGame();
			// At 23:59 on day 10, with a craving of 0 and a small rate, the next tick ends the
			// game, and the 600 € become the score.
			play.Set("t_day", "10");
			play.Set("t_hour", "23");
			play.Set("t_minute", "59");
			play.Set("geld", "600");
			play.Set("suchtdruck", "0");
			play.Set("suchtdruckProTick", "0.01");
			play.Run("wait 1.1");
			Assert.True(play.Object("3-GameEnd").activeSelf);
			// Two end calls follow, from Freundin and then Hengst, before the evaluation and the
			// score are shown.
			Assert.Contains(play.Says(play.Dialogs.Freundin["j_end_1"]), play.Run("click Abheben", "look"));
			Assert.Contains(play.Says(play.Dialogs.Hengst["h_end_1_2"]), play.Run("click Auflegen", "wait 0.1", "click Abheben", "look"));
			string end = play.Run("click Auflegen", "look");
			Assert.Contains("3-GameEnd/Auswertung: " + play.Says(play.Dialogs.Auswertung["end_sucht1"]), end);
			Assert.Contains("3-GameEnd/Punkte: 600", end);
			// The score goes to the top of the highscores, and loading is disabled again once the
			// game is over.
			string menu = play.Run("click Zum Menue", "look");
			Assert.Contains("1-Menu/Highscores/Name1: Hans", menu);
			Assert.Contains("1-Menu/Highscores/Punkte1: 600", menu);
			Assert.Contains("[click] Spiel laden (disabled)", menu);
		}
	}

	[Fact]
	public void OptionsAndMenu()
	{
		using (Play play = new Play())
		{
			play.NewGame();
			play.Set("t_day", "6");
			string options = play.Run("wait 1", "click Optionen", "look");
			// Music starts on and full screen off; clicking Vollbild prints the stub's full-screen
			// line.
			Assert.Contains("[click] Musik (on)", options);
			Assert.Contains("[click] Vollbild (off)", options);
			Assert.Contains("full screen: on", play.Run("click Vollbild"));
			// With music and sounds off, no music plays on arrival at the park; turning both on
			// again brings Musik0 back after a later trip to the park.
			play.Run("click Musik", "click Sounds");
			Assert.DoesNotContain("music:", play.Run("click Weiter", "wait 1", "click Karte", "wait 0.5", "click 3-Park"));
			Assert.Contains("[click] Sounds (off)", play.Run("wait 1", "click Optionen", "look"));
			Assert.Contains("music: Musik0", play.Run("click Musik", "click Sounds", "click Weiter", "wait 1", "click Karte", "wait 0.5", "click 0-Wohnung", "wait 1", "click Karte", "wait 0.5", "click 3-Park"));

			// The options close on the way to the menu.
			play.Run("wait 1", "click Optionen", "click Hauptmenue");
			Assert.DoesNotContain("[click] Hauptmenue", play.Run("click Neues Spiel", "type PName Hans", "click Los", "click A2", "look"));
			// Resetting the highscores brings back the default list, with Marius second.
			play.Run("wait 1", "click Optionen", "click Hauptmenue", "click Optionen", "click Highscores zuruecksetzen");
			Assert.Contains("1-Menu/Highscores/Name2: Marius", play.Run("look"));
			Assert.Contains("[click] Zurueck", play.Run("click Credits", "look"));
			Assert.Contains("[click] Neues Spiel", play.Run("click Zurueck", "look"));
			// Beenden goes through Application.Quit, which in the stub prints quit and sets
			// isQuitting.
			Assert.Contains("quit", play.Run("click Beenden"));
			Assert.True(UnityEngine.Application.isQuitting);
		}
	}

	[Fact]
	public void Sound()
	{
		using (Play play = new Play())
		{
			// Each place has its own track: the menu Musik2, the supermarket Musik5, the arcade
			// Musik3, and the alley Musik1 by day and Musik6 at 20 o'clock. Leaving the map by
			// 7-Zurueck plays two action sounds.
			Assert.Contains("music: Musik2", play.Run("click Weiter"));
			play.NewGame();
			play.Set("t_day", "6");
			play.Set("t_hour", "9");
			Assert.Contains("music: Musik5", play.Run("wait 1", "click Karte", "wait 0.5", "click 1-Supermarkt"));
			Assert.Contains("music: Musik3", play.Run("click Karriereplan", "wait 1", "click Karte", "wait 0.5", "click 2-Spielhalle"));
			Assert.Contains("music: Musik1", play.Run("wait 1", "click Karte", "wait 0.5", "click 5-Gasse"));
			string map = play.Run("wait 1", "click Karte", "wait 0.5", "click 7-Zurueck");
			Assert.Contains("sound: Aktion5", map);
			Assert.Contains("sound: Aktion6", map);
			play.Set("t_hour", "20");
			Assert.Contains("music: Musik6", play.Run("wait 1", "click Karte", "wait 0.5", "click 5-Gasse"));
		}
	}

	[Fact]
	public void SceneMotion()
	{
		using (Play play = new Play())
		{
			// Before any game the title scene moves: after one second the sun has turned, the
			// flower has scaled and the glint has faded, while the cloud's shadow keeps the
			// cloud's x.
			UnityEngine.Transform sun = play.Object("Sonne").transform;
			UnityEngine.Transform cloud = play.Object("Wolke").transform;
			float turned = sun.rotation.eulerAngles.z;
			float scale = play.Object("Blume").transform.localScale.x;
			float alpha = play.Object("Glanz").GetComponent<UnityEngine.SpriteRenderer>().color.a;
			play.Run("wait 1");
			Assert.NotEqual(turned, sun.rotation.eulerAngles.z);
			Assert.NotEqual(scale, play.Object("Blume").transform.localScale.x);
			Assert.NotEqual(alpha, play.Object("Glanz").GetComponent<UnityEngine.SpriteRenderer>().color.a);
			Assert.Equal(cloud.position.x, play.Object("Wolkenschatten").transform.position.x);
			// Between the third and fourth second the cloud no longer moves.
			play.Run("wait 2");
			float stopped = cloud.position.x;
			play.Run("wait 1");
			Assert.Equal(stopped, cloud.position.x);

			play.NewGame();
			// The map picture Bild shows Question until blog reaches 5 and then Answer, and the
			// opened map sits at y 0.
			Assert.Equal("Question", play.Object("Bild").GetComponent<UnityEngine.SpriteRenderer>().sprite.name);
			play.Set("blog", "5");
			play.Run("wait 1", "click Karte", "wait 1");
			Assert.Equal("Answer", play.Object("Bild").GetComponent<UnityEngine.SpriteRenderer>().sprite.name);
			Assert.Equal(0f, play.Object("Map").transform.position.y);
			// The barkeeper's popup slides in from above: it is above 0 after 0.05 seconds and at
			// 0 half a second later.
			play.Run("click 7-Zurueck", "wait 1", "click Karte", "wait 0.5", "click 2-Spielhalle", "click Barkeeper", "wait 0.05");
			UnityEngine.Transform popup = play.Object("Popup(Clone)").transform;
			Assert.True(popup.position.y > 0f);
			play.Run("wait 0.5");
			Assert.Equal(0f, popup.position.y);
			// bling is called directly, and its Bling object is gone after 1.1 seconds.
			play.Get<Actions>().bling();
			Assert.NotNull(UnityEngine.GameObject.Find("Bling(Clone)"));
			play.Run("wait 1.1");
			Assert.Null(UnityEngine.GameObject.Find("Bling(Clone)"));
		}
	}

	[Fact]
	public void Analytics()
	{
		using (Play play = new Play())
		{
			play.NewGame();
			play.Set("t_day", "6");
			play.Set("t_hour", "8");
			// Borrowing from Rahim and paying him back each log their own analytics event.
			string lent = play.Run("wait 1", "click Karte", "wait 0.5", "click 3-Park", "click Rahim", "wait 0.1", "click A2", "wait 0.1", "click A1");
			Assert.Contains("analytics: Schulden bei Rahim", lent);
			string repaid = play.Run("click OK", "click Rahim", "wait 0.1", "click A2", "wait 0.1", "click A2");
			Assert.Contains("analytics: Schulden Rahim beglichen", repaid);
		}
	}
}
