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
