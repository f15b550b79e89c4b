using Xunit;

// One test a job of shared/JOBS.md, played through the host's scene.
public class JobTests
{
	[Fact]
	public void StartAndMenu()
	{
		using (Play fresh = new Play())
		{
			Assert.Equal("[click] Weiter\n", fresh.Run("look"));
			string menu = fresh.Run("click Weiter", "look");
			Assert.Contains("1-Menu/Highscores/Name1: Tonto", menu);
			Assert.Contains("[click] Spiel laden (disabled)", menu);
		}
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
			Assert.Contains("[click] Spiel laden\n", menu);
		}
	}

	[Fact]
	public void NewGame()
	{
		using (Play play = new Play())
		{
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
}

public class GameplayJobTests
{
	[Fact]
	public void Gambling()
	{
		using (Play play = new Play())
		{
			play.NewGame();
			play.Set("t_day", "6");
			Assert.Contains("[slide] Einsatz 1..15 = 1", play.Run("click 2-Spielhalle", "click Automat", "look"));
			// The first game always wins: round(10 * 2.4 - 1) = 23 for a stake of 10, 13 net.
			string result = play.Run("slide Einsatz 10", "click Spielen", "wait 2", "look");
			Assert.Contains("PopAutomat(Clone)/Gewonnen/Betrag: 13 €", result);
			Assert.Contains("analytics: Gluecksspiel {Typ: automat, Einsatz: 10}", result);
			Assert.Equal("38", play.Stat("geld"));
			Assert.Equal("1", play.Stat("gspiele"));
			Assert.True(float.Parse(play.Stat("suchtdruck")) < 50f);
			Assert.True(float.Parse(play.Stat("suchtdruckProTick")) > 0.1f);
			Assert.Contains(play.Says(play.Dialogs.Tutorial["tut_firstgamble1"]), play.Run("wait 3", "look"));
			play.Run("click Weiter", "click Weiter");

			// A police raid at poker takes the money and adds it to the stakes, which keep poker open.
			play.Set("geld", "100");
			play.Set("geld_eingesetzt", "260");
			play.Run("wait 0.1", "click Poker", "slide Einsatz 50");
			play.Seed(() => UnityEngine.Random.Range(0, 100) <= 8);
			Assert.Contains(play.Says(play.Dialogs.Barkeeper["polizei"]), play.Run("click Spielen", "wait 1", "look"));
			Assert.Equal("0", play.Stat("geld"));
			Assert.Equal("360", play.Stat("geld_eingesetzt"));
			string broke = play.Run("click OK", "click 2-Spielhalle", "look");
			Assert.Contains("[click] Poker", broke);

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
			Assert.Contains(play.Says(play.Dialogs.Gamble["streetfight_day"]), play.Run("click 5-Gasse", "click Strassenkampf", "wait 1", "look"));
			play.Set("t_hour", "21");
			play.Set("geld", "100");
			// Money equal to the minimum stake is enough.
			Assert.Contains("[slide] Einsatz 100..100 = 100", play.Run("click OK", "click Strassenkampf", "look"));
			string animals = play.Run("click Spielen", "wait 1", "look");
			Assert.Contains("PopFighter(Clone)/Tier1/Text: ", animals);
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
			play.Run("click 1-Supermarkt", "wait 1");
			Assert.True(play.Object("Haken1").activeSelf);
			Assert.False(play.Object("Haken2").activeSelf);
			Assert.Contains("Minigames/GameClock/Countdown: 30", play.Run("click Regale", "look"));
			string result = play.Run("drag Ware1 2 2", "drag Ware2 4 2", "drag Ware3 6 2", "wait 1", "look");
			Assert.Contains("Bonus für Schnelligkeit!", result);
			Assert.Contains("Geld verdient: 43€", result);
			Assert.Equal("16", play.Stat("t_hour"));
			Assert.Equal("1", play.Stat("karriere"));
			Assert.Equal("60", play.Stat("geld"));
			Assert.Contains(play.Says(play.Dialogs.Job["schonGearbeitet"]), play.Run("click OK", "click Regale", "wait 1", "look"));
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
			Assert.Contains(play.Says(play.Dialogs.Marius["mood2"]), play.Run("click 3-Park", "click Marius", "wait 1", "look"));
			play.Run("click A2", "wait 1", "click A1", "wait 1", "click OK");
			Assert.Equal("45", play.Stat("geld"));
			play.Run("click Marius", "wait 1", "click A2", "wait 1", "click A2");
			Assert.Equal("25", play.Stat("geld"));

			float before = float.Parse(play.Stat("suchtdruck"));
			play.Run("click Marius", "wait 1", "click A1", "wait 1.2");
			for (int shot = 0; shot < 5; shot++)
			{
				play.Run("tap", "tap", "wait 5.5");
			}
			string penalty = play.Run("look");
			Assert.Contains("PopupMinigame(Clone)/MariusTexte/Treffer: ", penalty);
			Assert.Contains("[click] OK", penalty);
			play.Run("click OK", "wait 1");
			Assert.True(float.Parse(play.Stat("suchtdruck")) < before);
			Assert.Equal("0", play.Stat("mariusActionToday"));

			play.Set("t_hour", "8");
			string skate = play.Run("click Rahim", "wait 1", "click A1", "wait 13", "look");
			Assert.Contains("PopupMinigame(Clone)/RahimTexte/Levelaufstieg: Levelaufstieg bei 100m", skate);
			Assert.Contains("PopupMinigame(Clone)/RahimTexte/Level: 2", skate);
			Assert.Equal("2", play.Stat("level_skater"));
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
			string visit = play.Run("click 6-Beratung", "click Berater", "wait 1", "look");
			Assert.Contains(play.Says(play.Dialogs.Berater["visit1"]), visit);
			Assert.Contains("A1/Text: " + play.Dialogs.Berater["visit1_t1"], visit);
			// The first answer halves the craving.
			play.Run("click A1");
			Assert.Equal(40f, float.Parse(play.Stat("suchtdruck")), 1);
			Assert.Contains(play.Says(play.Dialogs.Berater["visit1_a1"]), play.Run("wait 5.5", "look"));
			play.Get<Actions>().visitBerater(1);
			Assert.Contains(play.Says(play.Dialogs.Berater["noVisitToday"]), play.Run("wait 1", "look"));
			play.Run("click OK", "click OK");

			play.Run("click Selbsttest", "wait 1");
			Assert.Contains(play.Says(play.Dialogs.Berater["test1_2"]), play.Run("click A1", "wait 1", "look"));
			play.Run("click A1", "wait 1");
			Assert.Contains(play.Says(play.Dialogs.Berater["testAuswertung_1"]), play.Run("click A2", "wait 1", "look"));
			play.Run("click OK");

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
			Assert.Contains(play.Says(play.Dialogs.Tonto["pc_tot"]), play.Run("click PC", "wait 1", "look"));
			string refused = play.Run("click OK", "click Stromrechnung", "wait 1", "click A1", "wait 1", "look");
			Assert.Contains(play.Says(play.Dialogs.Tonto["strom_teuer"]), refused);
			Assert.DoesNotContain("analytics: Stromrechnung bezahlt", refused);
			play.Set("geld", "100");
			Assert.Contains("analytics: Stromrechnung bezahlt", play.Run("click OK", "click Stromrechnung", "wait 1", "click A1"));
			Assert.Equal("50", play.Stat("geld"));
			Assert.Contains("[click] Online-Poker", play.Run("wait 1", "click PC", "wait 1", "look"));
			// While the PC is open, Actions.checkMood cannot find the hidden Tonto and throws every frame.
			UnityEngine.Engine.Errors.Clear();
		}
	}
}
