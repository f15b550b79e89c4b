// Builds the game's scene in code, as Unity does when it loads it: the objects, their components and
// the inspector values the scripts look up. Art and sound are blank placeholders with names.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Build runs once, before the first frame. The rest of the class only creates objects and writes
/// the fields that the game scripts read.
/// </summary>
public static class Scene
{
	/// <summary>
	/// Every object is created between Engine.BeginLoading and Engine.FinishLoading.
	/// FillPlaceholders runs last inside that bracket, so it sees the fields set by all the
	/// builders above and touches only those still null.
	/// </summary>
	public static void Build()
	{
		// Sets the invariant culture for this thread and for threads created later, so formatting
		// such as Look printing a slider value gives "0.5" on every machine, never "0,5".
		CultureInfo.DefaultThreadCurrentCulture = CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Engine.BeginLoading();

		// The core scripts share one root object with no parent. The three references kept here
		// (logic, popups, tutorial) are the targets most of the buttons below are wired to.
		GameObject main = Obj("MainGameLogic", null);
		GameStats stats = main.AddComponent<GameStats>();
		main.AddComponent<Dialogs>();
		MainGameLogic logic = main.AddComponent<MainGameLogic>();
		main.AddComponent<Actions>();
		main.AddComponent<ActionsPhone>();
		ActionsTutorial tutorial = main.AddComponent<ActionsTutorial>();
		PopupManager popups = main.AddComponent<PopupManager>();
		Splayer splayer = main.AddComponent<Splayer>();
		// The costs are assigned as text, matching the string type of these GameStats fields.
		stats.powerCost = "50";
		stats.kletterCost = "10";
		stats.kickerCost = "5";
		logic.tickInterval = 1;
		// Hengst's call on day 2 announces his street fight in the alley; Jenny's call on day 3 gives the
		// counselling address.
		logic.mapGasseDay = 2;
		logic.mapBeraterDay = 3;
		// Clips names each clip after its index, so Clips("Aktion", 16) gives Aktion0..Aktion15;
		// the count fixes each array's length.
		splayer.Music = Clips("Musik", 7);
		splayer.ActionSounds = Clips("Aktion", 16);
		splayer.GameSounds = Clips("Spielsound", 3);
		splayer.MinigameSounds = Clips("Minispielsound", 8);

		// The camera stays at the origin, so Program's OnScreen counts a world object as visible
		// within x -8.9..8.9 and y -5..5 of it.
		Obj("Main Camera", null).AddComponent<Camera>();
		// OnScreen finds the canvas by this tag. The 1600×900 size means a UI child counts as on
		// screen within 800 horizontally and 450 vertically of the canvas; a child at x 900 is off
		// screen.
		GameObject canvas = Obj("Canvas", null);
		canvas.tag = "Canvas";
		((RectTransform)canvas.transform).sizeDelta = new Vector2(1600, 900);
		// One inactive overlay object, handed to all three scripts by the same reference, so any
		// of them can show or hide it.
		GameObject overlay = Obj("TutorialAusblender", canvas, false);
		overlay.AddComponent<CanvasRenderer>();
		logic.TutorialAusblender = popups.TutorialAusblender = tutorial.TutorialAusblender = overlay;

		// Of the state screens, only the intro is created active, so the first frame shows it and
		// its Weiter button.
		GameObject intro = Obj("0-Intro", canvas);
		Btn("Weiter", intro, logic, "ShowMainMenu");

		// The menu starts inactive; its five buttons are also kept in MenuButtons, in the order
		// listed.
		GameObject menu = Obj("1-Menu", canvas, false);
		logic.MenuButtons = new[] {
			Btn("Neues Spiel", menu, logic, "ShowPlayerNameInput"),
			Btn("Spiel laden", menu, logic, "AskLoadGame"),
			Btn("Optionen", menu, logic, "MainMenuToggleOptions"),
			Btn("Credits", menu, logic, "ShowCredits"),
			Btn("Beenden", menu, logic, "QuitGame") };
		GameObject scores = Obj("Highscores", menu);
		stats.name1 = Label("Name1", scores);
		stats.score1 = Label("Punkte1", scores);
		stats.name2 = Label("Name2", scores);
		stats.score2 = Label("Punkte2", scores);
		stats.name3 = Label("Name3", scores);
		stats.score3 = Label("Punkte3", scores);
		// The name dialog starts inactive. The "type PName …" command looks for an active PName,
		// so it only reaches the InputField once this dialog is showing.
		logic.PlayerNameInput = Obj("PlayerNameInput", menu, false);
		logic.PlayerNameInput.AddComponent<PopTween>();
		logic.PName = Obj("PName", logic.PlayerNameInput).AddComponent<InputField>();
		Btn("Los", logic.PlayerNameInput, logic, "SavePlayerName");
		logic.MainMenuOptions = Obj("MainMenuOptions", menu, false);
		// The target can be any script; this reset calls GameStats, not the game logic.
		Btn("Highscores zuruecksetzen", logic.MainMenuOptions, stats, "resetTopscores");

		GameObject game = Obj("2-Game", canvas, false);
		logic.guiBG = Obj("guiBG", game).AddComponent<Image>();
		logic.guiTag = Label("guiTag", game);
		logic.TimeDisplay = Obj("TimeDisplay", game);
		// TimeDisplay carries both the Text that logic writes as guiZeit and a TimeText script on
		// the same object.
		logic.guiZeit = logic.TimeDisplay.AddComponent<Text>();
		logic.TimeDisplay.AddComponent<TimeText>();
		logic.guiGeld = Label("guiGeld", game);
		// The inspector's text: the starting money, shown until time runs and Update writes the HUD.
		logic.guiGeld.text = "€ 25";
		logic.SuchtdruckValue = Label("SuchtdruckValue", game);
		logic.SuchtPlusValue = Label("SuchtPlusValue", game);
		logic.SuchtdruckContainer = Obj("SuchtdruckContainer", game);
		logic.SuchtdruckMask = Obj("SuchtdruckMask", logic.SuchtdruckContainer).transform;
		logic.SuchtdruckSteam = Obj("SuchtdruckSteam", logic.SuchtdruckContainer);
		logic.SuchtdruckSteam.AddComponent<ParticleSystem>();
		logic.DruckOverlay = Obj("DruckOverlay", game, false);
		logic.ETImage = Obj("ETImage", game);
		logic.ETImage.AddComponent<Image>();
		logic.ETImage.AddComponent<ETMood>();
		// The tutorial's arrows start hidden and are kept only on ActionsTutorial.
		tutorial.PfeilPegel = Obj("PfeilPegel", game, false);
		tutorial.PfeilInfoleiste = Obj("PfeilInfoleiste", game, false);
		tutorial.PfeilPegel2 = Obj("PfeilPegel2", game, false);
		// The fifth argument, true, is passed to ToggleMap on each click. Only the button's
		// GameObject is stored.
		logic.MapButton = Btn("Karte", game, logic, "ToggleMap", true).gameObject;
		logic.cardButton = Btn("Ereigniskarte", game, logic, "cardClicked");
		logic.OptionsMenu = Obj("OptionsMenu", game, false);
		Btn("Weiter", logic.OptionsMenu, logic, "ToggleOptions");
		// This button carries two listeners, so one click runs both ToggleOptions and QuitToMenu.
		Btn("Hauptmenue", logic.OptionsMenu, logic, "ToggleOptions").onClick.AddListener(logic, "QuitToMenu");
		// The Optionen button must exist before the three Check calls, because each of them adds a
		// listener to it as its opener.
		Button options = Btn("Optionen", game, logic, "ToggleOptions");
		CheckToggle fullScreen = Check("Vollbild", logic.OptionsMenu, logic, "ToggleFullscreen", options);
		fullScreen.checkFullscreen = true;
		Check("Musik", logic.OptionsMenu, splayer, "ToggleBGM", options).checkBGM = true;
		Check("Sounds", logic.OptionsMenu, splayer, "ToggleSFX", options).checkSFX = true;
		Btn("Spiel beenden", logic.OptionsMenu, logic, "QuitGame");
		logic.OptionsButton = options.gameObject;

		GameObject end = Obj("3-GameEnd", canvas, false);
		GameEnd gameEnd = end.AddComponent<GameEnd>();
		gameEnd.AuswertungText = Label("Auswertung", end);
		gameEnd.ScoreText = Label("Punkte", end);
		Btn("Zum Menue", end, logic, "ShowMainMenu");
		logic.GameEnd = end;

		GameObject credits = Obj("6-Credits", canvas, false);
		Btn("Zurueck", credits, logic, "HideCredits");
		// The array's index matches each screen's name prefix: 0 intro, 1 menu, 2 game, 3 end, 6
		// credits. The two empty inactive objects fill slots 4 and 5, so credits lands at index 6.
		logic.GameStateObjects = new[] { intro, menu, game, end, Obj("4-Leer", canvas, false), Obj("5-Leer", canvas, false), credits };

		// The map sits at y 10, outside the camera's y range of -5..5. Its children are parented
		// without moving, so they sit there too, and Look and click skip them while the map stays
		// there.
		logic.Map = Obj("Map", null, false);
		logic.Map.transform.position = new Vector3(0, 10, 0);
		logic.Map.AddComponent<PopMap>().MainGameLogic = logic;
		string[] places = { "Wohnung", "Supermarkt", "Spielhalle", "Park", "Casino", "Gasse", "Beratung", "Zurueck" };
		// Map buttons get their index as prefix; index 5 gives "5-Gasse". They are untagged,
		// unlike the hotspots inside the locations.
		logic.MapLocations = places.Select((place, i) => Spot(i + "-" + place, logic.Map, false)).ToArray();
		foreach (GameObject mapButton in logic.MapLocations)
		{
			mapButton.GetComponent<MouseOver>().isMapButton = true;
		}

		logic.MainLocations = Obj("Location", null);
		// Only the first seven places become locations, so "Zurueck" exists only as a map button.
		// Location i shares its name with map button i without the prefix.
		logic.Locations = places.Take(7).Select(place => Obj(place, logic.MainLocations)).ToArray();
		// Each location gets a background renderer and an "Ort" label showing its own name.
		foreach (GameObject location in logic.Locations)
		{
			Obj("BG", location).AddComponent<SpriteRenderer>();
			Label("Ort", location).text = location.name;
		}
		// at[0] Wohnung, at[1] Supermarkt, at[2] Spielhalle, at[3] Park, at[4] Casino, at[5]
		// Gasse, at[6] Beratung.
		GameObject[] at = logic.Locations;
		// Multi's arguments, in order: object name, NPC name, NPC description, dialog object,
		// message key, first answer, second answer.
		Multi(at[0], "Bett", "Bett", "", "Tonto", "bett", "Schlafen", "Nein");
		Multi(at[0], "Stromrechnung", "Stromrechnung", "", "Tonto", "strom", "Bezahlen", "Nein");
		Story(at[0], "PC", "Tonto", "pc_tot");
		// Built with Spot rather than Hotspot, so it has the Hotspot tag and the wardrobe flag but
		// no dialog keys.
		Spot("Kleiderschrank", at[0]).GetComponent<MouseOver>().popupWardrobe = true;
		Story(at[0], "Stein", "Hengst", "stein");
		GameObject picture = Obj("Bild", at[0]);
		picture.AddComponent<SpriteRenderer>();
		picture.AddComponent<ChangeMySprite>();

		string[] careers = { "Regale", "Kasse", "Detektiv", "Stellvertreter", "Filialleiter" };
		// Message keys count from 1: "Regale" gets karriere1 and "Filialleiter" gets karriere5.
		// Button i lines up by index with JobMinigames[i] built later (Regale with JobRegale,
		// Kasse with JobKassierer, and so on).
		logic.KarriereButtons = careers.Select((career, i) => Hotspot(at[1], career, "popupJob", "Job", "karriere" + (i + 1))).ToArray();
		Multi(at[1], "Kassenschublade", "Kasse", "", "Job", "klauen", "Klauen", "Nein");
		// The career plan starts inactive at x 13, past the camera's x range of -8.9..8.9. Its
		// five checkmarks Haken1..Haken5 also start inactive.
		logic.KarrierePlan = Obj("Karriereplan", at[1], false);
		logic.KarrierePlan.transform.position = new Vector3(13, 0, 0);
		logic.KarrierePlan.AddComponent<PopKarriere>();
		logic.KarrierePlan.AddComponent<Karriereplan>().Haekchen = Enumerable.Range(1, 5).Select(i => Obj("Haken" + i, logic.KarrierePlan, false)).ToArray();

		// Gamble hotspots pass a null dialog object. FillPlaceholders leaves such fields null,
		// since Placeholder returns null for types outside UnityEngine.
		Hotspot(at[2], "Automat", "popupGamble", null, "automat");
		Multi(at[2], "Kicker", "Kicker", "", "Tonto", "kicker", "Spielen", "Nein");
		Story(at[2], "Barkeeper", "Barkeeper", "visit");
		logic.PokerButton = Hotspot(at[2], "Poker", "popupGamble", null, "poker");

		// Marius and Rahim share the message key "mood" and are told apart by their dialog object.
		logic.btnMarius = Multi(at[3], "Marius", "Marius", "Freund", "Marius", "mood", "Fussball", "Geld leihen");
		logic.btnRahim = Multi(at[3], "Rahim", "Rahim", "Freund", "Rahim", "mood", "Skaten", "Geld leihen");
		logic.MariusMissionButton = Story(at[3], "Mission", "Marius", "helfen");
		Multi(at[3], "Kletterpark", "Kletterpark", "", "Tonto", "klettern", "Klettern", "Nein");

		Hotspot(at[4], "Roulette", "popupGamble", null, "roulette");
		Hotspot(at[4], "Blackjack", "popupGamble", null, "blackjack");

		logic.HengstButton = Multi(at[5], "Hengst", "Hengst", "", "Hengst", "visit_schulden", "Geld leihen", "Schulden zahlen");
		Hotspot(at[5], "Strassenkampf", "popupGamble", null, "streetfight");

		logic.BeraterButton = Multi(at[6], "Berater", "Berater", "", "Berater", "visit", "", "");
		logic.TestButton = Multi(at[6], "Selbsttest", "Selbst-Test", "", "Berater", "test", "Ja", "Nein");
		// Both keys are null here and stay null after FillPlaceholders, for the same reason as the
		// gamble hotspots.
		Hotspot(at[6], "Infoterminal", "popupPC", null, null);
		Hotspot(at[6], "Plakat", "popupUrl", null, "url_VerspielNicht");

		// Tonto hangs directly on the canvas and is active. SetMood's head and body images are the
		// parts the wardrobe buttons below change.
		GameObject tonto = Obj("Tonto", canvas);
		SetMood mood = tonto.AddComponent<SetMood>();
		mood.TheHead = Obj("Kopf", tonto);
		mood.TheHead.AddComponent<Image>();
		mood.TheBody = Obj("Koerper", tonto);
		mood.TheBody.AddComponent<Image>();
		logic.TontoChar = tonto;

		logic.TontoPC = BuildTontoPC(canvas);

		logic.BeraterPC = Obj("BeraterPC", canvas, false);
		logic.BeraterPC.AddComponent<PopTween>();
		PopupBeraterPC terminal = logic.BeraterPC.AddComponent<PopupBeraterPC>();
		terminal.title = Label("Titel", logic.BeraterPC);
		terminal.message = Label("Seite", logic.BeraterPC);
		Btn("Vor", logic.BeraterPC, terminal, "NextPage");
		Btn("Zurueck", logic.BeraterPC, terminal, "PrevPage");
		Btn("Schliessen", logic.BeraterPC, terminal, "ClosePC");

		popups.PopupWardrobe = Obj("PopupWardrobe", canvas, false);
		// The wardrobe buttons target the SetMood on Tonto, not a script on the popup; only X
		// targets the popup's own control.
		Btn("Kopf+", popups.PopupWardrobe, mood, "headPlus");
		Btn("Kopf-", popups.PopupWardrobe, mood, "headMinus");
		Btn("Koerper+", popups.PopupWardrobe, mood, "bodyPlus");
		Btn("Koerper-", popups.PopupWardrobe, mood, "bodyMinus");
		Btn("X", popups.PopupWardrobe, popups.PopupWardrobe.AddComponent<PopupWardrobeControl>(), "closeThisPopup");

		// These run after the main scene because they write more fields of logic and popups, and
		// they must finish before FillPlaceholders.
		BuildMinigames(logic, popups);
		BuildPrefabs(logic, popups);

		FillPlaceholders();
		Engine.FinishLoading();
	}

	/// <summary>
	/// Builds the player's computer, which starts inactive, and returns its root for logic.TontoPC.
	/// </summary>
	static GameObject BuildTontoPC(GameObject canvas)
	{
		GameObject pc = Obj("TontoPC", canvas, false);
		PopupTontoPC desktop = pc.AddComponent<PopupTontoPC>();
		desktop.DesktopContainer = Obj("Desktop", pc);
		desktop.desktopbtn_blog = Btn("Blog", desktop.DesktopContainer, desktop, "startQuiz").gameObject;
		desktop.desktopbtn_settings = Btn("Einstellungen", desktop.DesktopContainer, desktop, "showSettings").gameObject;
		desktop.desktopbtn_opoker = Btn("Online-Poker", desktop.DesktopContainer, desktop, "playOnline").gameObject;

		desktop.Quiz = Obj("Quiz", pc, false);
		desktop.QuizTitle = Label("QuizTitle", desktop.Quiz);
		desktop.QuizMessage = Label("QuizMessage", desktop.Quiz);
		// Answer button n calls Antwort(n), and its child Text becomes ButtonTextn; Antwort3 calls
		// Antwort(3) and its text is ButtonText3.
		Text[] answers = Enumerable.Range(1, 4).Select(n => Label("Text", Btn("Antwort" + n, desktop.Quiz, desktop, "Antwort", n).gameObject)).ToArray();
		desktop.ButtonText1 = answers[0];
		desktop.ButtonText2 = answers[1];
		desktop.ButtonText3 = answers[2];
		desktop.ButtonText4 = answers[3];
		// Notes Notiz1..Notiz5 hang on the PC root, outside Desktop and Quiz. Note n opens
		// "url_blog" + n, and Labelled gives each a child "Text".
		desktop.postits = Enumerable.Range(1, 5).Select(n => Labelled(Btn("Notiz" + n, pc, desktop, "openHintLink", "url_blog" + n))).ToArray();

		desktop.Blog = Obj("BlogSeite", pc, false);
		desktop.BlogMessage = Label("BlogMessage", desktop.Blog);
		// Entry button n calls showBlogEntry(n); the array keeps the buttons' GameObjects.
		desktop.blogIndicators = Enumerable.Range(1, 5).Select(n => Btn("Eintrag" + n, desktop.Blog, desktop, "showBlogEntry", n).gameObject).ToArray();
		Btn("Ausschalten", pc, desktop, "ClosePC");
		return pc;
	}

	static void BuildMinigames(MainGameLogic logic, PopupManager popups)
	{
		// The Minigames root is active, but each game under it starts inactive.
		GameObject minigames = Obj("Minigames", null);

		GameObject penalty = Obj("11meter", minigames, false);
		MG_11Meter shootout = penalty.AddComponent<MG_11Meter>();
		shootout.maxGamesPerSession = 5;
		shootout.Bar1 = Obj("Bar1", penalty);
		// Only Bar1 gets a strength; Bar2 and Bar2b keep SwingMe's default.
		shootout.Bar1.AddComponent<SwingMe>().strength = 2;
		shootout.Bar2 = Obj("Bar2", penalty);
		shootout.Bar2.AddComponent<SwingMe>();
		shootout.Bar2b = Obj("Bar2b", penalty);
		shootout.Bar2b.AddComponent<SwingMe>();
		shootout.TorwartContainer = Obj("Torwart", penalty);
		shootout.TorwartBody = Obj("TorwartBody", shootout.TorwartContainer).AddComponent<SpriteRenderer>();

		GameObject skate = Obj("skate", minigames, false);
		MG_Skater skater = skate.AddComponent<MG_Skater>();
		skater.jumpStrength = 300;
		skater.distancePerLevel = 500;
		skater.maxGamesPerSession = 1;
		skater.TheSkater = Obj("Skater", skate);
		skater.TheSkater.AddComponent<SkaterCollideReporter>();
		skater.SkaterAnimator = skater.TheSkater.AddComponent<Animator>();
		skater.TheSkater.AddComponent<Rigidbody2D>();
		ParallaxBG scroller = Obj("BGScroller", skate).AddComponent<ParallaxBG>();
		scroller.scrollSpeed = -0.1f;
		scroller.speedDecreasePerLevel = 0.5f;
		scroller.ObstacleContainer = Obj("Hindernisse", scroller.gameObject);
		string[] obstacleTags = { "Obstacle", "ObstacleGrind", "ObstacleSafezone", "Obstacle" };
		// Obstacles are named Hindernis1..Hindernis4 with their tags in the listed order; the
		// first and fourth are both "Obstacle". All start inactive.
		scroller.Obstacles = obstacleTags.Select((tag, i) => Obj("Hindernis" + (i + 1), scroller.ObstacleContainer, false, tag)).ToArray();
		// The order is fixed: index 0 is the penalty shootout, index 1 is skating.
		logic.Minigames = new[] { penalty, skate };

		// Each job's three items sit on their targets (2, 2), (4, 2), (6, 2) and start below them, at y -2.
		Type[] jobs = { typeof(JobRegale), typeof(JobKassierer), typeof(JobDetektiv), typeof(JobStellv), typeof(JobLeiter) };
		logic.JobMinigames = jobs.Select(job =>
		{
			GameObject minigame = Obj(job.Name, minigames, false);
			((JobMinigame)minigame.AddComponent(job)).Items = Enumerable.Range(1, 3).Select(i =>
			{
				GameObject item = Obj("Ware" + i, minigame);
				item.AddComponent<SpriteRenderer>();
				item.transform.localPosition = new Vector3(2 * i, 2, 0);
				TargetPosition target = item.AddComponent<TargetPosition>();
				target.startX = 2 * i;
				target.startY = -2;
				return target;
			}).ToArray();
			return minigame;
		}).ToArray();

		// The clock starts inactive; its countdown label and rotating hand are set here, so they
		// are not filled later.
		popups.GameClock = Obj("GameClock", minigames, false);
		GameTimer timer = popups.GameClock.AddComponent<GameTimer>();
		timer.CountdownText = Label("Countdown", popups.GameClock);
		timer.ClockHand = Obj("Zeiger", popups.GameClock).AddComponent<RotateMe>();

		// Each path's name serves as both the object name and its pathName. KickerPath has two
		// nodes; the others have one.
		Path(minigames, "in-left", new Vector3(-2, 3, 0));
		Path(minigames, "in-right", new Vector3(2, 3, 0));
		Path(minigames, "in-center", new Vector3(0, 3, 0));
		Path(minigames, "out-left", new Vector3(-5, 4, 0));
		Path(minigames, "out-right", new Vector3(5, 4, 0));
		Path(minigames, "move-left", new Vector3(-2, 0, 0));
		Path(minigames, "move-right", new Vector3(2, 0, 0));
		Path(minigames, "KickerPath", new Vector3(0, 2, 0), new Vector3(0, 4, 0));

		GameObject decoration = Obj("Deko", minigames);
		Obj("Sonne", decoration).AddComponent<RotateMe>().rotationSpeed = 0.5f;
		Obj("Blume", decoration).AddComponent<WiggleMe>();
		GameObject shine = Obj("Glanz", decoration);
		shine.AddComponent<SpriteRenderer>();
		WiggleMeAlpha blink = shine.AddComponent<WiggleMeAlpha>();
		blink.strength = 0.5f;
		blink.alphaOffset = 0.5f;
		GameObject cloud = Obj("Wolke", decoration);
		MoveSlide slide = cloud.AddComponent<MoveSlide>();
		slide.animateX = true;
		slide.xMove = 0.2f;
		slide.linearEase = 0.001f;
		// The shadow copies only the cloud's x, so it follows the cloud's sideways slide.
		LockXYToGO shadow = Obj("Wolkenschatten", decoration).AddComponent<LockXYToGO>();
		shadow.FollowThisGO = cloud;
		shadow.followX = true;
	}

	static void BuildPrefabs(MainGameLogic logic, PopupManager popups)
	{
		// The Prefabs root is inactive, so every template under it is inactive in the hierarchy
		// even though its own flag is on; Find, click and Look all pass over it.
		GameObject prefabs = Obj("Prefabs", null, false);

		popups.PopupPrefab = Obj("Popup", prefabs);
		popups.PopupPrefab.AddComponent<PopTween>();
		PopupControl popup = popups.PopupPrefab.AddComponent<PopupControl>();
		popup.goTitle = Label("Titel", popups.PopupPrefab);
		popup.goMessage = Label("Text", popups.PopupPrefab);
		// goBtn holds the OK button's label Text, not the Button.
		popup.goBtn = Label("Label", Btn("OK", popups.PopupPrefab, popup, "closeThisPopup").gameObject);

		popups.PopupMultiPrefab = Obj("PopupMulti", prefabs);
		PopupMultiControl multi = popups.PopupMultiPrefab.AddComponent<PopupMultiControl>();
		multi.goNpcName = Label("Name", popups.PopupMultiPrefab);
		multi.goNpcDescr = Label("Beschreibung", popups.PopupMultiPrefab);
		multi.goTitle = Label("Titel", popups.PopupMultiPrefab);
		multi.goMessage = Label("Text", popups.PopupMultiPrefab);
		// A1 and A2 close the popup and pass their own Button. A3 and A4 start inactive with no
		// listener.
		multi.goAnswer1 = Answer("A1", multi);
		multi.goAnswer2 = Answer("A2", multi);
		multi.goAnswer3 = Obj("A3", popups.PopupMultiPrefab, false).AddComponent<Button>();
		multi.goAnswer4 = Obj("A4", popups.PopupMultiPrefab, false).AddComponent<Button>();
		// The X button passes false to closePopupNoConditions.
		Btn("X", popups.PopupMultiPrefab, multi, "closePopupNoConditions", false);

		popups.PopupGamblePrefab = Obj("PopupGamble", prefabs);
		PopupGambleControl gamble = popups.PopupGamblePrefab.AddComponent<PopupGambleControl>();
		gamble.goGambleName = Label("Spiel", popups.PopupGamblePrefab);
		gamble.goGambleDescr = Label("Beschreibung", popups.PopupGamblePrefab);
		gamble.EinsatzSlider = Obj("Einsatz", popups.PopupGamblePrefab).AddComponent<Slider>();
		// Spielen closes through closeThisPopup, while X uses closePopupNoConditions.
		gamble.SpielenButton = Btn("Spielen", popups.PopupGamblePrefab, gamble, "closeThisPopup");
		Btn("X", popups.PopupGamblePrefab, gamble, "closePopupNoConditions");

		popups.PopupPhonecall = Obj("PopupPhone", prefabs);
		PopupPhoneControl phone = popups.PopupPhonecall.AddComponent<PopupPhoneControl>();
		phone.goTitle = Label("Anrufer", popups.PopupPhonecall);
		phone.portraitImage = Obj("Portrait", popups.PopupPhonecall).AddComponent<Image>();
		phone.Portraits = new[] { new Sprite("Hengst"), new Sprite("Jenny"), new Sprite("Marius") };
		phone.PhoneButton = Btn("Abheben", popups.PopupPhonecall, phone, "pickUpPhone");
		// The call starts as an inactive child holding the message and the hang-up button; only
		// the pick-up button is visible at first.
		phone.theCall = Obj("Gespraech", popups.PopupPhonecall, false);
		phone.goMessage = Label("Text", phone.theCall);
		phone.goBtn = Label("Label", Btn("Auflegen", phone.theCall, phone, "closeThisPopup").gameObject);

		popups.PopupTutorialPrefab = Obj("PopupTutorial", prefabs);
		PopupTutorialControl tutorial = popups.PopupTutorialPrefab.AddComponent<PopupTutorialControl>();
		tutorial.goTitle = Label("Titel", popups.PopupTutorialPrefab);
		tutorial.goMessage = Label("Text", popups.PopupTutorialPrefab);
		tutorial.goBtn = Label("Label", Btn("Weiter", popups.PopupTutorialPrefab, tutorial, "nextPage").gameObject);
		tutorial.portraitEngel = Obj("Engel", popups.PopupTutorialPrefab);
		Label("Name", tutorial.portraitEngel).text = "Engel";
		tutorial.portraitTeufel = Obj("Teufel", popups.PopupTutorialPrefab);
		Label("Name", tutorial.portraitTeufel).text = "Teufel";

		// active is passed as true only so the tag "Minigame" can be given as the fourth argument.
		popups.PopupMinigamePrefab = Obj("PopupMinigame", prefabs, true, "Minigame");
		PopupMinigameControl result = popups.PopupMinigamePrefab.AddComponent<PopupMinigameControl>();
		result.MariusTexteContainer = Obj("MariusTexte", popups.PopupMinigamePrefab);
		result.MariusTitleTxt = Label("Titel", result.MariusTexteContainer);
		// The two title texts are preset here, as the inspector would set them.
		result.MariusTitleTxt.text = "11 Meter";
		result.MariusTrefferTxt = Label("Treffer", result.MariusTexteContainer);
		result.MariusLevelTxt = Label("Level", result.MariusTexteContainer);
		result.RahimTexteContainer = Obj("RahimTexte", popups.PopupMinigamePrefab);
		result.RahimTitleTxt = Label("Titel", result.RahimTexteContainer);
		result.RahimTitleTxt.text = "Skateboard";
		result.RahimDistanzTxt = Label("Distanz", result.RahimTexteContainer);
		result.RahimLvlupTxt = Label("Levelaufstieg", result.RahimTexteContainer);
		result.RahimLevelTxt = Label("Level", result.RahimTexteContainer);
		result.OKButton = Btn("OK", popups.PopupMinigamePrefab, result, "closePopupNoConditions").gameObject;

		GameObject slot = Obj("PopAutomat", prefabs);
		PopAutomat automat = slot.AddComponent<PopAutomat>();
		automat.Walzen = Enumerable.Range(1, 3).Select(i => Obj("Walze" + i, slot).AddComponent<Image>()).ToArray();
		// Outcome writes the container field through out and returns its "Betrag" label.
		automat.GewinnText = Outcome("Gewonnen", slot, out automat.TextContainerGewonnen);
		automat.VerlustText = Outcome("Verloren", slot, out automat.TextContainerVerloren);
		popups.AnimationAutomat = slot;

		GameObject wheel = Obj("PopRoulette", prefabs);
		PopRoulette roulette = wheel.AddComponent<PopRoulette>();
		roulette.GewinnText = Outcome("Gewonnen", wheel, out roulette.TextContainerGewonnen);
		roulette.VerlustText = Outcome("Verloren", wheel, out roulette.TextContainerVerloren);
		popups.AnimationRoulette = wheel;

		GameObject table = Obj("PopPoker", prefabs);
		PopPoker poker = table.AddComponent<PopPoker>();
		poker.GewinnText = Outcome("Gewonnen", table, out poker.TextContainerGewonnen);
		poker.VerlustText = Outcome("Verloren", table, out poker.TextContainerVerloren);
		popups.AnimationPoker = table;

		GameObject fight = Obj("PopFighter", prefabs);
		PopFighter fighter = fight.AddComponent<PopFighter>();
		// The two animal buttons call chooseAnimal with 1 and 2; Labelled gives each a "Text"
		// child.
		fighter.Btn1 = Labelled(Btn("Tier1", fight, fighter, "chooseAnimal", 1));
		fighter.Btn2 = Labelled(Btn("Tier2", fight, fighter, "chooseAnimal", 2));
		fighter.AnimalSprites = new[] { new Sprite("Pitbull"), new Sprite("Kampfhahn"), new Sprite("Ratte"), new Sprite("Hamster") };
		fighter.GewinnText = Outcome("Gewonnen", fight, out fighter.TextContainerGewonnen);
		fighter.VerlustText = Outcome("Verloren", fight, out fighter.TextContainerVerloren);
		popups.AnimationFighter = fight;

		// Closing gives each animation the seconds it stays open: kicker 2, night 3, counsellor 4,
		// climbing 3.
		popups.AnimationKicker = Closing("PopKicker", prefabs, 2);
		Obj("Ball", popups.AnimationKicker).AddComponent<KickerAnimate>();
		popups.AnimationNacht = Closing("PopNacht", prefabs, 3);
		popups.AnimationNacht.AddComponent<PopNacht>().DayText = Label("Tag", popups.AnimationNacht);
		popups.AnimationBerater = Closing("PopBerater", prefabs, 4);
		popups.AnimationKlettern = Closing("PopKlettern", prefabs, 3);

		logic.BlingPrefab = Obj("Bling", prefabs);
		logic.BlingPrefab.AddComponent<ParticleSystem>();
		logic.BlingPrefab.AddComponent<ParticleSystemAutoDestroy>();
	}

	// ---------- helpers

	static GameObject Obj(string name, GameObject parent, bool active = true, string tag = "Untagged")
	{
		// The tag is set before the active flag. Parenting with worldPositionStays false keeps the
		// new object's local zero position, so it lands on its parent's position.
		GameObject o = new GameObject(name) { tag = tag };
		o.SetActive(active);
		if (parent != null)
		{
			o.transform.SetParent(parent.transform, false);
		}
		return o;
	}

	static Text Label(string name, GameObject parent)
	{
		return Obj(name, parent).AddComponent<Text>();
	}

	/// <summary>
	/// Returns the button's GameObject, not the new Text.
	/// </summary>
	static GameObject Labelled(Button button)
	{
		Label("Text", button.gameObject);
		return button.gameObject;
	}

	// A button whose onClick calls the method on the target, with the argument when one is given.
	static Button Btn(string name, GameObject parent, UnityEngine.Object target, string method, object argument = null)
	{
		Button button = Obj(name, parent).AddComponent<Button>();
		button.onClick.AddListener(target, method, argument);
		return button;
	}

	static Button Answer(string name, PopupMultiControl popup)
	{
		Button answer = Obj(name, popup.gameObject).AddComponent<Button>();
		// closeThisPopup receives the clicked Button itself as its argument.
		answer.onClick.AddListener(popup, "closeThisPopup", answer);
		Label("Text", answer.gameObject);
		return answer;
	}

	// A toggle calling the method with its value, shown by a CheckToggle that the button brings up to date.
	static CheckToggle Check(string name, GameObject parent, UnityEngine.Object target, string method, Button opener)
	{
		GameObject o = Obj(name, parent);
		// The toggle passes its value to the target method. The opener button calls Check each
		// time it is clicked.
		o.AddComponent<Toggle>().onValueChanged.AddListener(target, method);
		CheckToggle check = o.AddComponent<CheckToggle>();
		opener.onClick.AddListener(check, "Check");
		return check;
	}

	static GameObject Spot(string name, GameObject parent, bool hotspot = true)
	{
		// Only hotspots get the "Hotspot" tag; map buttons pass false and stay untagged.
		GameObject o = Obj(name, parent, true, hotspot ? "Hotspot" : "Untagged");
		o.AddComponent<SpriteRenderer>();
		o.AddComponent<MouseOver>();
		return o;
	}

	// A hotspot of the given kind (the MouseOver flag's name) with its dialog keys.
	static GameObject Hotspot(GameObject location, string name, string kind, string dialogObject, string messageKey, string btnText = "Okay")
	{
		GameObject o = Spot(name, location);
		MouseOver mouseOver = o.GetComponent<MouseOver>();
		// kind must name a public bool instance field of MouseOver. For any other name, GetField
		// returns null and the call throws NullReferenceException.
		typeof(MouseOver).GetField(kind).SetValue(mouseOver, true);
		mouseOver.DialogObject = dialogObject;
		mouseOver.messageKey = messageKey;
		mouseOver.btnText = btnText;
		return o;
	}

	static GameObject Story(GameObject location, string name, string dialogObject, string messageKey)
	{
		return Hotspot(location, name, "popupStory", dialogObject, messageKey);
	}

	static GameObject Multi(GameObject location, string name, string npcName, string npcDescription, string dialogObject, string messageKey, string answer1, string answer2)
	{
		// Multi goes through Hotspot with btnText left at "Okay", then adds the NPC and answer
		// texts.
		GameObject o = Hotspot(location, name, "popupMulti", dialogObject, messageKey);
		MouseOver mouseOver = o.GetComponent<MouseOver>();
		mouseOver.npcName = npcName;
		mouseOver.npcDescription = npcDescription;
		mouseOver.answer1 = answer1;
		mouseOver.answer2 = answer2;
		return o;
	}

	static Text Outcome(string name, GameObject parent, out GameObject container)
	{
		container = Obj(name, parent);
		return Label("Betrag", container);
	}

	static GameObject Closing(string name, GameObject parent, float seconds)
	{
		GameObject o = Obj(name, parent);
		// The seconds go into CloseAfterSeconds.tInSeconds on the new object.
		o.AddComponent<CloseAfterSeconds>().tInSeconds = seconds;
		return o;
	}

	static void Path(GameObject parent, string name, params Vector3[] nodes)
	{
		iTweenPath path = Obj(name, parent).AddComponent<iTweenPath>();
		path.pathName = name;
		path.nodes = nodes;
	}

	static AudioClip[] Clips(string name, int count)
	{
		// The index runs from 0, so Clips("Musik", 7) gives Musik0..Musik6.
		return Enumerable.Range(0, count).Select(i => new AudioClip(name + i)).ToArray();
	}

	// Every public field of a script that nobody set gets a blank placeholder named after the field: a
	// child object (with the built-in component the field's type asks for), a sprite, or eight of them.
	static void FillPlaceholders()
	{
		// ToList copies the list first, because Placeholder creates objects while the loop runs;
		// those new objects are not visited.
		foreach (GameObject o in Engine.Objects.ToList())
		{
			foreach (MonoBehaviour script in o.GetComponents<MonoBehaviour>())
			{
				foreach (FieldInfo field in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
				{
					// Value-type fields box to a non-null value and are never touched. Null string
					// fields get null again from Placeholder, so they are unchanged.
					if (field.GetValue(script) == null)
					{
						field.SetValue(script, Placeholder(field.FieldType, field.Name, o));
					}
				}
			}
		}
	}

	static object Placeholder(Type type, string name, GameObject parent)
	{
		if (type.IsArray)
		{
			// An array field gets eight elements, each built recursively and named with its index;
			// a Sprite[] field "X" gets sprites X0..X7.
			Array items = Array.CreateInstance(type.GetElementType(), 8);
			for (int i = 0; i < items.Length; i++)
			{
				items.SetValue(Placeholder(type.GetElementType(), name + i, parent), i);
			}
			return items;
		}
		if (type == typeof(Sprite))
		{
			return new Sprite(name);
		}
		// GameObject fields get a child of the script's object. Other UnityEngine or
		// UnityEngine.UI types get a child carrying that component; every other type gives null.
		if (type == typeof(GameObject))
		{
			return Obj(name, parent);
		}
		if (type.Namespace == "UnityEngine" || type.Namespace == "UnityEngine.UI")
		{
			return Obj(name, parent).AddComponent(type);
		}
		return null;
	}
}
