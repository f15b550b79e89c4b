/*
 * Builds the German text tables that the game looks up by key, with one string-to-string
 * dictionary per character, place or screen. Start first fetches the GameStats component on the
 * same GameObject and then calls lang_DE, which fills every table once; the order matters because
 * lang_DE reads three cost values from GameStats while it builds the room texts. Many texts carry
 * the [PLAYER] marker, which stays in the table as written. Callers pass such a string by
 * reference to replacePlayerName, which puts in the current name when the text is used. Keys are
 * unique only within one dictionary, so the same key can stand for different texts in different
 * tables.
 */
using System.Collections.Generic;
using UnityEngine;
/// <summary>
/// As a MonoBehaviour this must sit on the same GameObject as GameStats; if that component is
/// missing, GetComponent in Start yields null and lang_DE throws a NullReferenceException when it
/// reads the cost values.
/// </summary>
public class Dialogs : MonoBehaviour
{
    //main components
    private GameStats GameStats;

    //dictionaries for all texts
    public Dictionary<string, string> Tutorial = new Dictionary<string, string>();
    /// <summary>
    /// Public Dictionary fields are not serialized by Unity, so they never appear in the Inspector.
    /// Each instance starts with empty tables from these initializers, and other components read
    /// the tables directly by key once lang_DE has run.
    /// </summary>
    public Dictionary<string, string> Tonto = new Dictionary<string, string>();
    /// <summary>
    /// Looking up a key that was never added throws KeyNotFoundException, so a reader must use
    /// exactly the spelling, including case, that lang_DE passes to Add.
    /// </summary>
    public Dictionary<string, string> Map = new Dictionary<string, string>();
	/// <summary>
	/// Holds visit dialogs, poster lines and the self-test questions in one table. Its key families
	/// (visitN, pcN, testN_M) must therefore stay distinct from each other.
	/// </summary>
	public Dictionary<string, string> Berater = new Dictionary<string, string>();
	/// <summary>
	/// Its keys visit1 to visit9 overlap with Berater's keys, but the texts differ; the table
	/// chosen decides which text is meant.
	/// </summary>
	public Dictionary<string, string> Barkeeper = new Dictionary<string, string>();
	public Dictionary<string, string> Marius = new Dictionary<string, string>();
	public Dictionary<string, string> Rahim = new Dictionary<string, string>();
	public Dictionary<string, string> Hengst = new Dictionary<string, string>();
	public Dictionary<string, string> Freundin = new Dictionary<string, string>();
	/// <summary>
	/// Holds both the mission texts and the quiz entries q1 to q5 with their hints, answers and
	/// articles.
	/// </summary>
	public Dictionary<string, string> Blog = new Dictionary<string, string>();
	public Dictionary<string, string> Job = new Dictionary<string, string>();
    public Dictionary<string, string> Gamble = new Dictionary<string, string>();
    /// <summary>
    /// End-of-game summary lines, grouped by key prefix (end_freunde, end_karriere, end_blog,
    /// end_urlaub, end_hengst, end_schulden, end_sucht) with a number for each outcome.
    /// </summary>
    public Dictionary<string, string> Auswertung = new Dictionary<string, string>();
    /// <summary>
    /// Short button labels and prompts used across screens rather than by one speaker.
    /// </summary>
    public Dictionary<string, string> General = new Dictionary<string, string>();
    /// <summary>
    /// Link targets kept apart from the display texts, so the addresses can change without touching
    /// any dialog string.
    /// </summary>
    public Dictionary<string, string> Urls = new Dictionary<string, string>();

	/// <summary>
	/// Unity calls Start once, before this component's first frame update. Any component that reads
	/// these tables earlier, for example in its own Awake, finds them empty. Without a set script
	/// execution order, another script's Start may also run before this one.
	/// </summary>
	void Start()
    {
        // This assignment must come before lang_DE, because building the Tonto entries reads
        // GameStats.powerCost, kickerCost and kletterCost. With the order swapped, the field is
        // still null there.
        GameStats = GetComponent<GameStats>();
        //set default language
		lang_DE();
	}

    //load dictionary & set language
    public void lang_DE ()
	{
        //general
        General.Add("yes", "Ja");
        // Dictionary.Add throws ArgumentException for a key that is already present, and nothing
        // here clears the tables first. lang_DE can therefore fill them only once per instance: a
        // second call throws at the first General entry, and a repeated key anywhere in one table
        // throws as soon as it is reached.
        General.Add("no", "Nein");
        General.Add("ok", "Okay");
        General.Add("done", "Fertig");
        General.Add("thanks", "Danke");
        General.Add("meh", "Na gut");
        General.Add("wow", "Wow!");
        General.Add("load", "Spiel laden");
        General.Add("more", "Weiter >>");
        General.Add("bet", "Einsatz");
        // The currency sign is also a lookup entry, yet the texts below write the € sign inline.
        // Changing this entry changes only text that reads it, not those literals.
        General.Add("currency", "€");
        // Full question sentences, unlike the single-word labels above them.
        General.Add("askload", "Willst du das gespeicherte Spiel laden?");
        General.Add("askurl", "Willst du die Webseite in deinem Browser öffnen?");
        
		//Tutorial
		Tutorial.Add("tutAsk", 	"Hallo, [PLAYER]!\n\nBrauchst du eine Einführung für die Spielregeln?");

		// Steps tut1 to tut11 carry a suffix, _en or _te, after the step number. A key therefore
		// cannot be built from the number alone, and inserting a step means renaming every later
		// key and each place that looks it up.
		Tutorial.Add("tut1_en", "Hallo, ich bin Dein Glücksengel!\nIch erkläre dir jetzt erst mal ein paar Dinge, die du wissen musst.");
		Tutorial.Add("tut2_te", "Pff hahah!\nIst doch egal, wie das hier funktioniert! Hör' einfach nicht auf diesen Zauberfutzi!");
		Tutorial.Add("tut3_en", "Ähm ja *räusper*\n\nHier, das ist das SUCHT-O-METER! Es zeigt dir, wie dringend du spielen musst.");
		Tutorial.Add("tut4_en", "Der PEGEL steigt...\n\nund wenn er ganz oben ankommt...\n\nist alles aus.");
		Tutorial.Add("tut5_te", "Hey!\nAber mit Glücksspielen kannst du schön viel DAMPF ablassen!\n\nDas sieht dann so aus - pfffffschhh!");
		Tutorial.Add("tut6_en", "Kurzfristig können Glücksspiele vielleicht helfen...\n\naber unser lästiger Freund hier wird dadurch leider mächtiger.");
		Tutorial.Add("tut7_te", "Hääääh?! Wieso 'leider'?\nIst doch gut!");
		Tutorial.Add("tut8_en", "Ähm, ja...\nalso, hier unten ist die Info-Leiste.\n\nHier hast du alles im Blick.");
		Tutorial.Add("tut9_te", "Igitt, alles fein säuberlich sortiert.\nSchrecklich!\n\n(Ich kapiere es trotzdem nicht)");
		// Entries join their paragraphs with \n for a line break and \n\n for a blank line. The
		// dialog box shows these as written, so line layout is part of the text.
		Tutorial.Add("tut10_en", "Also nochmal: Wenn du spielst, sinkt der Pegel und der Teufel rückt nach rechts.\n\nJe näher der Teufel am SUCHT-O-METER steht, desto schneller steigt der Pegel!");
		Tutorial.Add("tut11_te", "Aha, verstehe.\nIch bin also der Böse hier...\n\nWerden wir ja seh'n! Los, [PLAYER]! Lass uns die Stadt unsicher machen!");

		// Unlike the numbered steps, these tutorial texts are keyed by place or situation.
		Tutorial.Add("tut_map", "Das ist der Stadtplan.\n\nVon hier aus kannst du zu anderen Orten gelangen.");
		Tutorial.Add("tut_park1", "Im Park entspannen und Freunde treffen - herrlich!\n\nAber nicht immer: Deine Freunde sind nur morgens und nachmittags hier!");
		Tutorial.Add("tut_park2",	"Meeeega-langweilig!");
		Tutorial.Add("tut_job1", "Dein Arbeitsplatz.\n\nWenn du schön fleißig bist, kannst du hier viel Geld verdienen.");
		Tutorial.Add("tut_job2", "Das heißt, wir können uns irgendwann das Casino leisten? Hammer!");
		// The warning text only describes the level state; this table holds no threshold, and the
		// text is shown wherever a caller chooses.
		Tutorial.Add("tut_druck", "Oh oh!\nDer Pegel ist fast oben angekommen!\n\nDu musst schnellstens etwas unternehmen!");
		
		Tutorial.Add("tut_antefirstgamble", "Ah, endlich ein vernünftiges Geldspiel!");
		Tutorial.Add("tut_firstgamble1", "Ab und zu mal spielen ist ja okay.\n\nAber pass auf, dass unser Freund hier nicht zu stark wird.");
		Tutorial.Add("tut_firstgamble2", "Wer? Ich?!\nAlso von mir aus kannst du so viel zocken wie du willst!");
		Tutorial.Add("tut_lotgamble", "Hey, du spielst ganz schön oft um Geld - das wird nicht lange gut gehen...");
		
		// The example event card below follows one pattern: a situation text, two option labels
		// _o1 and _o2, and two outcomes _a1 and _a2. Going by their content, each outcome answers
		// the option with the same number. The euro amounts appear in the text only; nothing in
		// this class changes money.
		Tutorial.Add("tut_ereignis", "Schau mal, eine Ereigniskarte wurde freigeschaltet!");
		Tutorial.Add("tut_ereignisAktion1", "Du hast eine Brieftasche gefunden. Darin befinden sich 50€ und ein Ausweis des Besitzers.");
		Tutorial.Add("tut_ereignisAktion1_o1", "Zurückgeben");
		Tutorial.Add("tut_ereignisAktion1_o2", "Geld nehmen");
		Tutorial.Add("tut_ereignisAktion1_a1", "Du gehst zu der Adresse auf dem Ausweis und gibst die Brieftasche zurück.\nDu erhältst 25€ Finderlohn.");
		Tutorial.Add("tut_ereignisAktion1_a2", "Du nimmst die 50€ und wirfst den Rest in den Müll. ");

		// Berater
		Berater.Add("visit1",	"Hallo, ich sehe dich hier das erste Mal! Was führt dich zu mir?");
		// The same sentence is also stored under noTestToday further down. The two are separate
		// entries, so editing one leaves the other unchanged.
		Berater.Add("noVisitToday",	"Tut mir leid, ich habe heute noch andere Termine. Komm doch morgen nochmal vorbei.");

		// Visits visit1 to visit9 each have exactly five keys: the greeting visitN, two answer
		// choices _t1 and _t2, and two replies _a1 and _a2. Going by their content, reply _a1
		// follows choice _t1 and _a2 follows _t2, so the numbers must stay aligned when a text is
		// edited.
		Berater.Add("visit1_t1",	"Ich hab ein Problem");
		Berater.Add("visit1_t2",	"Bin zufällig hier");
		Berater.Add("visit1_a1",	"Ja, Glücksspiele können zum Problem werden, wenn man nicht aufpasst. Lass uns doch morgen weiter reden.");
		Berater.Add("visit1_a2",	"Okay. Ich bin jeden Tag hier und du kannst auch jeden Tag einen Selbst-Test machen.");
		Berater.Add("visit2",	"Hallo!\n\nIch helfe dir bei Problemen mit Glücksspielen.");
		Berater.Add("visit2_t1",	"Ja, danke!");
		Berater.Add("visit2_t2", 	"Kein Bedarf!");
		Berater.Add("visit2_a1", 	"Gut. Der Anfang ist gemacht: du hast über dein Problem geredet! Ich helfe dir auch gerne weiterhin.");
		Berater.Add("visit2_a2", 	"Na gut. Wenn du irgendwann Probleme hast, weißt du ja, an wen du dich wenden kannst.");

		// From this visit on, greetings contain [PLAYER] and need replacePlayerName before
		// display; visit1 and visit2 do not.
		Berater.Add("visit3",	"Hallo, [PLAYER]!\nWas liegt dir auf dem Herzen?");
		Berater.Add("visit3_t1", 	"Wieder verloren!");
		Berater.Add("visit3_t2", 	"Kein Bedarf!");
		Berater.Add("visit3_a1", 	"Kein Wunder, auf lange Sicht verliert man immer. Durchschnittlich bleiben 40% der Einsätze im Automaten.");
		Berater.Add("visit3_a2", 	"Okay, wenn dich irgendetwas bedrückt, weißt du ja, wo du mich findest.");

		Berater.Add("visit4",	"Hey, [PLAYER]!\nWie geht’s dir?");
		Berater.Add("visit4_t1",	"Die Spiele nerven");
		Berater.Add("visit4_t2", 	"Alles im Griff");
		Berater.Add("visit4_a1", 	"Dann suche dir was anderes. Es wurde da z.B. ein Kletterpark neu eröffnet. Wie wär's?");
		Berater.Add("visit4_a2", 	"Schön zu hören. Es ist doch angenehm, nicht ständig ans Zocken denken zu müssen, oder?");

		Berater.Add("visit5",	"Hallo, [PLAYER]!\nSchon klettern gewesen? Oder machst du das später?");
		Berater.Add("visit5_t1",	"Nein.");
		Berater.Add("visit5_t2", 	"Ja klar!");
		Berater.Add("visit5_a1", 	"Glücksspiele kann man nicht kontrollieren und Glückssträhnen sind reiner Zufall.");
		Berater.Add("visit5_a2", 	"Super! Besser als dein Geld zu verzocken, nicht wahr? Man sollte immer schön für Abwechslung sorgen...");

		Berater.Add("visit6",	"Grüß dich, [PLAYER]!\nHast du eigentlich die Sache mit Hengst geklärt?");
		Berater.Add("visit6_t1",	"Ähhhm. nein!");
		Berater.Add("visit6_t2", 	"Ja, kein Problem");
		Berater.Add("visit6_a1", 	"Oh je! Glücksspiele sind eben selten eine Lösung, wenn es ums Finanzielle geht.");
		Berater.Add("visit6_a2", 	"Hört sich ja gut an. Schulden können echt sehr belastend sein. Toll, dass du es geschafft hast!");

		Berater.Add("visit7",	"Hallo, [PLAYER]!\nKomm rein und setz dich! Erzähl' mir doch mal von deinen Zukunftsplänen.");
		Berater.Add("visit7_t1",	"Ach was, wozu?");
		Berater.Add("visit7_t2", 	"Gerne!");
		Berater.Add("visit7_a1", 	"Na ja, was meinst du, was du noch alles erreichen kannst in deinem Leben?!");
		Berater.Add("visit7_a2", 	"Sehr gut! Was gibt es besseres, als sich Ziele zu stecken und sie auch zu erreichen?");

		Berater.Add("visit8",	"Na, [PLAYER]?\nWie läuft's mit der Freundin?");
		Berater.Add("visit8_t1",	"Na ja.");
		Berater.Add("visit8_t2", 	"Super!");
		Berater.Add("visit8_a1", 	"Klar, Beziehungen können auch Frust bedeuten. Aber sie fangen dich auch auf, wenn's mal schwierig wird.");
		Berater.Add("visit8_a2", 	"Großartig! Wenn man nicht alleine ist, geht vieles einfacher. Dranbleiben!");

		Berater.Add("visit9",	"Wie läuft's bei der Arbeit?");
		Berater.Add("visit9_t1",	"Eher schlecht.");
		Berater.Add("visit9_t2", 	"Gut");
		Berater.Add("visit9_a1", 	"Naja, man muss schon dranbleiben, wenn man weiter kommen will. Notfalls musst du dir was anderes suchen.");
		Berater.Add("visit9_a2", 	"Schön zu hören! Wenn du richtig Karriere machst, kannst du mehr Geld verdienen als mit Glücksspielen.");

		//Berater-Sprüche (Plakate)
		Berater.Add("pc1",	"Glücksspiele sind Spiele, bei denen um Geld gespielt wird und deren Ausgang vom Zufall abhängt.");
		// Poster lines pc1 to pc19 are numbered without gaps. A caller that picks one by number
		// can build the key as "pc" plus a value from 1 to 19.
		Berater.Add("pc2",	"In Deutschland gelten Rubbellose, Lotto, Roulette, Black Jack, Sportwetten, Geldspielautomaten und auch Poker als Glücksspiele.");
		Berater.Add("pc3",	"Erlaubt ist Glücksspielen erst ab 18 Jahren. Das gilt für alle Glücksspiele und Sportwetten; auch im Internet.");
		// This line and pc19 both point the player at clicking the posters; the click handling
		// itself is not part of this class.
		Berater.Add("pc4",	"Mehr Infos zu Glücksspielen gibt es bei Klick auf die Plakate.");
		Berater.Add("pc5",	"Wer als Minderjähriger an Glücksspielen teilnimmt, riskiert, seine Gewinne nicht ausgezahlt zu bekommen.");

		Berater.Add("pc6",	"Ob man bei Glücksspielen gewinnt oder verliert hängt nur vom Glück oder Pech ab.");
		Berater.Add("pc7",	"Oft ist ein erster großer Gewinn großes Pech, denn es kann der Beginn einer 'Spielerkarriere' sein.");
		Berater.Add("pc8",	"Bei Automatenspielen und Live-Wetten passiert ständig etwas.\nDeswegen machen sie eher süchtig als z.B. Lotto, wo man auf Ergebnisse lange warten muss.");
		Berater.Add("pc9",	"Viele Spieler glauben, das Spiel steuern zu können.\n\nDas nennen Psychologen 'Kontroll-Illusion'.");
		Berater.Add("pc10",	"Die Einzigen, die mit Glücksspiel-Automaten wirklich Geld verdienen, sind die Anbieter. Langfristig gilt: Spieler sind Verlierer.");

		Berater.Add("pc11",	"Moderne Automaten telefonieren nach Hause in die Zentralen der Glücksspielfirmen und können von dort angepasst werden.");
		Berater.Add("pc12",	"Bei Sportwetten sorgen die Quoten dafür, dass bei einem Sieg der Favoriten ganz wenig hängen bleibt.");
		Berater.Add("pc13",	"Woher weißt du beim Online-Poker ob sich deine Mitspieler gerade heimlich absprechen?\n\nGar nicht.");
		Berater.Add("pc14",	"Die Risiko-Tasten an den Automaten beeinflussen nur den Spieler - nicht das Spiel!");
		Berater.Add("pc15",	"Automatenspiele machen besonders süchtig durch Lichteffekte, Geschwindigkeit und ein Punkte-System, das €-Beträge verschleiert.");

		Berater.Add("pc16",	"Glücksspiele machen anfangs Spaß, aber oft wird daraus ernst!\nIn Deutschland gibt es etwa ein halbe Millionen problematische und pathologische Glücksspieler.");
		Berater.Add("pc17",	"Die meisten Glücksspielsüchtigen haben in ihrer Jugend angefangen zu spielen.");
		Berater.Add("pc18",	"Glücksspielsucht ist international als Krankheit anerkannt.");
		Berater.Add("pc19",	"Willst du Kontakt zu Hotlines, Online-Beratung oder Beratungsstellen vor Ort?\n\nÜber Klick auf die Plakate an der Wand findest du Nummern und Adressen.");

		//SUCHT-Selbsttest
		Berater.Add("noTestToday",	"Tut mir leid, ich habe heute noch andere Termine. Komm doch morgen nochmal vorbei.");
		// The self-test has seven groups, test1 to test7, with three questions each under suffixes
		// _3, _2 and _1, making 21 keys. Every group uses all three suffixes, so any group number
		// from 1 to 7 combined with any suffix from 1 to 3 forms a valid key.
		Berater.Add("test1_3",	"Hast du schon mal alles verspielt?");
		Berater.Add("test1_2",	"Hast du Spielschulden?");
		Berater.Add("test1_1",	"Hattest du schon mal Streit wegen Glücksspielen?");

		Berater.Add("test2_3",	"Hast du schon mal Glücksspiele gespielt, um verlorenes Geld wieder rein zu holen?");
		Berater.Add("test2_2",	"Hilft dir das Glücksspiel, Probleme des Alltags zu vergessen?");
		Berater.Add("test2_1",	"Hast du schon mal versucht, weniger zu spielen, es aber nicht geschafft?");

		Berater.Add("test3_3",	"Gerätst du beim Glücksspielen manchmal in eine Art Rausch?");
		Berater.Add("test3_2", 	"Bist du gereizt und unruhig, wenn du mal nicht um Geld spielen kannst?");
		Berater.Add("test3_1",	"Hattest du schon mal ein schlechtes Gewissen, weil du um Geld gespielt hast?");

		Berater.Add("test4_3",	"Denkst du oft darüber nach, wie du an Geld für Glücksspiele kommen könntest?");
		Berater.Add("test4_2", 	"Kommt es vor, dass du für den besonderen Kick länger Glücksspiele spielst?");
		Berater.Add("test4_1",	"Vernachlässigst du deine Freunde, Familie oder Hobbys um Glücksspiele zu spielen?");

		Berater.Add("test5_3",	"Nerven dich Freunde oder Familie wegen deiner Glücksspielerei?");
		Berater.Add("test5_2", 	"Hast du schon mal versucht, mit dem Glücksspielen aufzuhören, es aber nicht geschafft?");
		Berater.Add("test5_1",	"Hattest du schon mal wegen Glücksspielen kein Geld mehr und musstest dir welches leihen?");

		Berater.Add("test6_3",	"Hast du schon mal Freunde oder Eltern wegen deinen Spielschulden angelogen?");
		Berater.Add("test6_2", 	"Verheimlichst du gegenüber anderen, dass du Glücksspiele spielst?");
		Berater.Add("test6_1",	"Hast du schon mal was geklaut oder jemanden betrogen, um Geld zum Glücksspielen zu haben?");

		Berater.Add("test7_3",	"Schwänzt du manchmal die Schule oder gehst nicht zur Arbeit, um Glücksspiele zu spielen?");
		Berater.Add("test7_2", 	"Hast du dir schon mal finanziell helfen lassen, um Glücksspielschulden zu bezahlen?");
		Berater.Add("test7_1",	"Hast du schon mal mehr Geld verspielt als normal, damit das Spielen spannend bleibt?");

		// The two result texts state a threshold of two yes answers. That number exists only in
		// the wording; counting the answers happens outside this table, and both must be changed
		// together.
		Berater.Add("testAuswertung_1", "Du hast 2 oder mehr Fragen mit JA beantwortet.\n\nDas könnte ein Zeichen für Glücksspielsucht sein. Bitte wende dich an den Berater.");
		Berater.Add("testAuswertung_2", "Wenn du ehrlich geantwortet hast, geht für dich eher keine Gefahr von Glücksspielen aus.\n\nDu kannst aber trotzdem gerne mit dem Berater reden.");


		// Barkeeper
        Barkeeper.Add("visit0",   "*pfeift Melodie einer uralten Rockballade*");
        // Barkeeper lines run from visit0 to visit9, ten entries starting at zero. Berater's
        // visits, by contrast, start at visit1.
        Barkeeper.Add("visit1",   "Musste den Kickertisch neulich reparieren lassen. Kurbeln ist verboten!");
        Barkeeper.Add("visit2",   "Argh, blöder Korken! Ach so, Schraubverschluss.");
        Barkeeper.Add("visit3",   "Na, junger Mann? Was darf's denn sein?");
        Barkeeper.Add("visit4",   "Hätte da noch 'ne Kartoffelsuppe von letzter Woche.");
        Barkeeper.Add("visit5",   "Das Leben ist hart wie Kaubonbon im Winter.");
        Barkeeper.Add("visit6",   "Haha! Mein Pokerface gestern war oberste Liga! Ex und hopp!");
        Barkeeper.Add("visit7",   "Wie? Was? Pokern?! Halt du nur dein Plappermaul!");
        Barkeeper.Add("visit8",   "Nur echte Zockernaturen haben bei mir eine Chance!");
        Barkeeper.Add("visit9",   "Fragen hilft nichts! Du musst schon beweisen, dass du würdig bist.");
        // The text is split over two literals joined with +. The \n at the end of the first
        // literal is what breaks it into two display lines.
        Barkeeper.Add("polizei", "Mist, eine Razzia!\n" +
                                  "Die Polizei hat die Runde aufgelöst, alles Geld beschlagnahmt und dich nach Hause geschickt.");

        // The key poker also exists in Gamble with a different text, as polizei does in Job.
        Barkeeper.Add("poker", "Psst, nur für echte Zocker! Lust auf eine Poker-Runde unter Profis?");
		

		//Dialog Marius
		Marius.Add("mood1",  "Wow, [PLAYER]! Du siehst ja richtig happy aus!");
		// The four mood texts run from cheerful (mood1) to worn out (mood4). Rahim uses the same
		// four keys, so one mood number selects the matching line in either table.
		Marius.Add("mood2",  "Tja, immer so viel Stress. Aber es gibt ja Fußball.");
		Marius.Add("mood3",  "Uhh, alles okay bei dir?");
		Marius.Add("mood4",  "Alter! Hast du die Nacht durchgemacht oder was?");
        // Marius and Rahim share the same borrowing keys, leihen and leihen2 to leihen4, plus
        // notToday. Only the name inside the texts differs, so code can swap the table and keep
        // the key.
        Marius.Add("leihen", "Willst du dir von Marius Geld leihen?");
        Marius.Add("leihen2","Du hast dir von Marius etwas Geld geliehen.");
        Marius.Add("leihen3","Du hast schon Schulden bei Marius.");
        Marius.Add("leihen4","Du hast keine Schulden bei Marius.");
        // The key notToday also exists in Blog with unrelated text.
        Marius.Add("notToday","Du hast heute schon etwas mit Marius unternommen.");

        // Multi-part texts use + between literals, and the paragraph break sits inside the first
        // literal's trailing \n\n.
        Marius.Add("call_1_1",  "Hey, [PLAYER]! Hier ist Marius. Sag mal, brauchst du ein Thema für dein Blog? Ich hätte da eine äh... 'Story' für dich.\n\n" +
									"Triff mich im Park, dann erzähle ich dir alles...");
		Marius.Add("call_1_2",  "Puh, Hengst macht mir grad' echt die Hölle heiß!\n\n" +
									"Hoffentlich wirkt dein Blog, bevor unser 'König' uns beide kalt macht.");
		// Steps helfen1 to helfen5 are numbered, while the closing text uses the unnumbered key
		// helfen_end. A loop over numbers reaches only the first five.
		Marius.Add("helfen1",   "Oh Mann, wie krass!\n" +
									"Hengst will, dass wir absichtlich verlieren, damit er seine Wetten gewinnt!\n" +
									"Wir müssen mit deinem Blog mal einen Shitstorm auslösen!");
		Marius.Add("helfen2",   "Ich habe echt Schiss vor Hengst und ich kann NICHTS machen!\n\n" +
									"Wenn ich was sage, macht der doch Hackfleisch aus mir!");
		Marius.Add("helfen3",   "Hengst ist hier eben vorbei gelaufen.\n\n" +
									"Der hatte echt ein Messer in der Hand und hat mich so finster angeschaut...");
		Marius.Add("helfen4",   "Mein Trainer wollte gestern wissen, ob ich fit bin.\n\n" +
									"Ja klar bin ich fit! Aber er weiß ja nicht, dass ich das Spiel verlieren muss!");
		Marius.Add("helfen5",   "So, Hengst ist weg.\n\n" +
									"Und ich? Brauche ich jetzt einen Anwalt? Kennst du vielleicht jemanden, der mir helfen kann?");
		Marius.Add("helfen_end","Danke [PLAYER], für die Telefonnummer. Die Beratung hat echt geholfen und Hengst tut mir jetzt irgendwie leid... \n\n" +
									"Hahaha, Spaaaaß!");
		// Two closing lines, m_end and m_end2, both assume the story's end state described in
		// their text.
		Marius.Add("m_end",     "Kaum zu glauben, [PLAYER]! Hengst wurde von der Polizei abgeholt! Der ist Geschichte! Danke!");
		Marius.Add("m_end2",     "Echt der Hammer! Hengst sind wir endgültig los! Danke! Treffen wir uns bald wieder auf dem Bolzplatz?");

		//Dialog Rahim
		Rahim.Add("mood1",  "Warum so glücklich? Hast du im Lotto gewonnen?");
		Rahim.Add("mood2",  "Na [PLAYER], was geht?");
		Rahim.Add("mood3",  "Puh, du brauchst wohl mal wieder 'ne Pause.");
		Rahim.Add("mood4",  "Na, du siehst ja schlimm aus!");
        Rahim.Add("leihen", "Willst du dir von Rahim Geld leihen?");
        Rahim.Add("leihen2","Du hast dir von Rahim etwas Geld geliehen.");
        Rahim.Add("leihen3","Du hast schon Schulden bei Rahim.");
        Rahim.Add("leihen4","Du hast keine Schulden bei Rahim.");
        Rahim.Add("notToday","Du hast heute schon etwas mit Rahim unternommen.");

        //Dialog Hengst
        Hengst.Add("stein",  "Hm... eine Nachricht von Hengst, dem Sportwettenkönig!\n\n" +
                                  "Er will seine 1000€ wieder haben! Ich hätte mal auf Jenny hören und nicht auf Killerkröte setzen sollen. *seufz*");
        // The Hengst visit keys are chosen by the player's debt situation as the texts describe
        // it: first visit, new debt, refused extra debt, paid, too little money, no debt, and
        // visit_knast for the end state.
        Hengst.Add("visit_schulden",   "Na, du Made? Watt willste?");
        Hengst.Add("visit_neuSchulden","Hahaha! War mir doch klar, dass du gleich wieder angekrochen kommst!");
        Hengst.Add("visit_mehrSchulden","Nee, Kleiner! Mehr is nich!");
        Hengst.Add("visit_schuldenZahlen",  "Ach, da sind ja meine Scheinchen! Guter Junge!");
        // This entry and visit_mehrSchulden are refusals. Nothing in this class checks any amount;
        // the caller decides which one applies.
        Hengst.Add("visit_schuldenTeuer",   "Willst du mir jetzt jeden Euro einzeln zahlen? Nee nee, komm mal wieder, wenn du alles hast!");
        Hengst.Add("visit_keineschulden",   "Da steht Hengst. Und ich habe irgendwie gar keine Lust, mit ihm zu reden.");
        Hengst.Add("visit_knast",   "Hengst? Nee, den hat die Polente mitjenomm'! Er meinte, wegen Cyber-Angiff oder so...");

        // The ten-day deadline in this call text also appears in end_hengst2 under Auswertung.
        // Both are plain text, so a different deadline needs both strings changed.
        Hengst.Add("call_1",	"Ey, du kleine [PLAYER]-Made, hähä! Hast du mein Geld?\n\n" +
									"Du hast 10 Tage Zeit, meine Kohle zu besorgen oder du gehörst MIR, verstanden?!");
		Hengst.Add("call_2",	"Ey! Ich habe da was in der Gasse beim Park organisiert. Sowas wie ne SPORTWETTE, hehehe.\n\n" +
									"Da kannst du jeden Abend locker das Geld gewinnen, das du mir schuldest!");
		Hengst.Add("call_blog",	"Oh boy! Ich habe gesehen, was du da im Internetz verzapfst!\n\n" +
									"Halt bloß die Füße still, verstanden? Sonst gibt's mehr als nur ne zerbrochene Fensterscheibe, hähähä!");
		// Two ending calls under h_end_1_1 and h_end_1_2, which by their content cover a paid debt
		// and an unpaid one.
		Hengst.Add("h_end_1_1",	"Ich bin zufrieden mit dir, Kleiner! Dir kann ich vertrauen! Wenn du was brauchst, melde dich bei mir, hahaha!");
		Hengst.Add("h_end_1_2",	"Hey, [PLAYER]! Hast du meine Kohle? Nein?!! Du wirst das Geld bei mir abarbeiten, mein Freund. Sonst kann ich für nichts garantieren, hehehe...");

		//Dialog Freundin
		Freundin.Add("beratung",	"[PLAYER], ich habe dir die Adresse von der Glücksspiel-Suchtberatung raus gesucht.\n\n" +
									"Bitte geh' da mal hin! Ich melde mich in ein paar Tagen und dann sehen wir weiter, ja?");
		// The zwi_1 texts have no leading line break, while every zwi_2 and zwi_3 text starts with
		// \n\n. The latter therefore begin a new paragraph when shown after other text.
		Freundin.Add("zwi_1_1",	"Hallo [PLAYER]-Spatz! Naja, mir geht's zwar super hier, aber ehrlich gesagt vermisse ich dich ein bisschen...");
		Freundin.Add("zwi_1_2",	"Hey, [PLAYER]! Bitte, geh zur Glücksspiel-Beratung! Danach geht es dir besser, wetten?");
		Freundin.Add("zwi_1_3",	"Was?! Ich fasse es nicht! Ich höre immer nur Poker und Roulette! Du sollst dich um dein LEBEN kümmern! Lass dir helfen, Mensch!");

		// Four variants, zwi_2_1 to zwi_2_4, whose wording grows sharper with the number.
		Freundin.Add("zwi_2_1",	"\n\nNaja, Hauptsache du zockst nicht mehr ganz so viel wie letzte Woche. Das war echt schlimm mit dir!");
		Freundin.Add("zwi_2_2",	"\n\nWie? Du hast gar nicht mehr so viel gezockt? Und warum geht's dir trotzdem so schlecht?");
		Freundin.Add("zwi_2_3",	"\n\nDu zockst doch immernoch so viel! Und komm mir jetzt nicht mit deiner Glückssträhne!");
		Freundin.Add("zwi_2_4",	"\n\nWenn du weiter so viel Kohle verspielst, bin ich WEG! Verstehst du? Dann ist es AUS UND VORBEI!!!");

		// Variants zwi_3_1 to zwi_3_4 each comment on one situation in their text: debt, career,
		// money, or none of these.
		Freundin.Add("zwi_3_1",	"\n\nSchulden hast du? Na super! Sieh bloß zu, dass du die los wirst bevor ich wieder da bin! Tschüss!");
		Freundin.Add("zwi_3_2",	"\n\nWenigstens deine Karriere scheint ja zu laufen. Bau aber keinen Mist bei der Arbeit, okay? xoxo");
		Freundin.Add("zwi_3_3",	"\n\nOh wow! So viel Geld hast du? Hmm... pass bloß auf, dass du das nicht alles wieder verspielst! Kussibussi!");
		Freundin.Add("zwi_3_4",	"\n\nAlso gut. Ich bin ja bald wieder da und dann sehen wir weiter... Tschüss!");

		// Endings j_end_1 to j_end_3 run from best to worst by content. The key j_end_2 joins two
		// literals, so its trailing space before the + keeps the words apart.
		Freundin.Add("j_end_1",	"Wie? Du hast deine Sucht in den Griff bekommen? Das ist ja fantastisch! Fahren wir jetzt zusammen in den Urlaub, ja?");
		Freundin.Add("j_end_2",	"Sieht so aus, als würdest du langsam erwachsen werden. Nicht schlimm, dass wir nicht verreisen können. " +
									"Hauptsache, die Glücksspiele sind kein Thema mehr...");
		Freundin.Add("j_end_3",	"Mensch, [PLAYER]! Du bekommst echt nichts auf die Reihe! Mir reicht's mit deiner Zockerei! Such dir doch eine andere Freundin!");

		//Tonto
		Tonto.Add("strom", "Kein Strom, keine Unterhaltungs-Elektronik.\n\n" + GameStats.powerCost + "€ wollen die haben... Ich sollte vielleicht einfach die Rechnung bezahlen.");
        // The short refusal and confirmation texts here contain no amount, unlike strom above
        // them.
        Tonto.Add("strom_teuer", "Kein Geld, kein Strom.");
        Tonto.Add("strom_bezahlt", "Endlich wieder Strom!");
		Tonto.Add("pc_tot", "Der PC braucht leider Strom.");
		Tonto.Add("bett", "Ah! Mein Bett - warm und kuschelig. Ob ich mich vielleicht mal hinlegen sollte?");
		// The cost is read from GameStats once, when this entry is built, and baked into the
		// string. Later changes to kickerCost, powerCost or kletterCost do not reach these texts,
		// because lang_DE cannot run again on the filled tables.
		Tonto.Add("kicker", "Wie wär's mit ner Runde am Kickertisch? Nur " + GameStats.kickerCost + "€ pro Stunde.");
		Tonto.Add("spiel_teuer", "Leider zu teuer.");
		// Only klettern carries the price; klettern_teuer and spiel_teuer are fixed texts for the
		// case where the money is not enough.
		Tonto.Add("klettern", "Hoch hinaus im Kletterpark? Nur " + GameStats.kletterCost + "€ pro Stunde.");
		Tonto.Add("klettern_teuer", "Hoch hinaus im Kletterpark? Leider zu teuer.");
		// A fixed refusal text with no time value; the time condition lies with the caller.
		Tonto.Add("nicht_schlafen", "Du willst doch nicht den ganzen Tag verpennen.");
		Tonto.Add("system_settings", "Das System läuft genau so wie es soll. Daher sind keine weiteren Einstellungen nötig.\n\nIhr Windose-Team");

		//Blog-Missions
		Blog.Add("noMission", 	"Schon cool, so ein Blog. Habe gerade aber keine Idee, was ich schreiben könnte.");
		// The Blog table has its own notToday text, separate from the entries with the same key in
		// Marius and Rahim.
		Blog.Add("notToday", 	"Ich versuche es morgen nochmal.");
		// A hint text pointing the player to Marius before any mission starts.
		Blog.Add("hintMission", "Marius hat doch angerufen wegen einer Idee für mein Blog. Ich sollte ihn mal fragen.");
		Blog.Add("MissionComplete",	"Echt beeindruckend, was man mit etwas Öffentlichkeit so erreichen kann. Hengst sind wir jedenfalls los!");

		//Blog-Quiz
		Blog.Add("quizKorrekt", "Absolut richtig! Und jetzt habe ich auch eine Idee für den Blog-Artikel");
		// The two quiz outcome texts, quizKorrekt and quizFalsch, are shared by all five
		// questions.
		Blog.Add("quizFalsch", 	"Hm nein, das waren wohl Fake-News. Ich versuche es morgen nochmal.");

		// Each quiz entry qN has seven keys: the question, _hint, four answer texts _a1 to _a4,
		// and the article text _blog. This table does not mark which answer is correct.
		Blog.Add("q1", "2005 gab es einen großen Fußball-Wettskandal. Schiedsrichter Hoyzer gestand Wettmanipulationen in mehreren Fällen. Er hatte Kontakte zu...");
		Blog.Add("q1_hint", "Wiki- pedia");
		Blog.Add("q1_a1", "der Kriminalpolizei");
		Blog.Add("q1_a2", "der Cosa Nostra");
		Blog.Add("q1_a3", "dem US-Geheimdienst");
		Blog.Add("q1_a4", "der kroatischen Mafia");
		// Every _blog text opens with a short line followed by \n\n before the body, which sets
		// the first line off as the article heading.
		Blog.Add("q1_blog", "Wir gewinnen! Wetten?!\n\nAm Sonntag spielt FC Kickstatt gegen FC Hammerhausen. Wie bei allen Sportereignissen wird gewettet: Wer einen Euro auf den FC Kickstatt setzt und richtig liegt, gewinnt 1,65 €.\n\nWer richtig auf Unentschieden tippt, gewinnt 4,60 € pro eingesetzten Euro.\nUnd falls FC Hammerhausen siegt, dann gewinnt man 6,50€ für jeden Euro. Es ist also echtes Geld im Spiel!");

		Blog.Add("q2", "Der Ombudsmann des DFB und DFL nimmt Hinweise an und...");
		Blog.Add("q2_hint", "Spiel- manipulation");
		Blog.Add("q2_a1", "veröffentlicht deinen Namen");
		Blog.Add("q2_a2", "klagt gegen dich");
		Blog.Add("q2_a3", "dreht Däumchen");
		Blog.Add("q2_a4", "hält deinen Namen geheim");
		Blog.Add("q2_blog", "Das Manipulier-Spiel\n\nEs gibt Gerüchte, dass das Spiel Kickstatt vs. Hammerhausen manipuliert werden soll. Wenn das Spiel einen unerwarteten Ausgang hat, kann die Wettmafia mit entsprechenden Informationen viel Geld abzocken. Und Wettbetrug ist schwer zu beweisen, solange es keine Whistleblower gibt, die auf die Missstände hinweisen...");

		Blog.Add("q3", "Im Juli 2008 setzte A. Šapina viel Geld über einen britischen Wettmakler auf manipulierte Spiele in...");
		Blog.Add("q3_hint", "Wiki- pedia");
		Blog.Add("q3_a1", "Deutschland");
		Blog.Add("q3_a2", "der EU");
		Blog.Add("q3_a3", "der Umkleide");
		Blog.Add("q3_a4", "Asien");
		Blog.Add("q3_blog", "Der Pate macht Druck\n\nEin 'Wettpate' vor Ort muss einen Spieler unter Druck setzen und ihn dazu bringen das Spiel zu manipulieren. Gewettet wird oft ganz woanders. Klar, man kann auf Spiele im Ausland wetten, z.B. bei einer WM nicht ungewöhnlich. Aber wenn am anderen Ende der Welt massenhaft auf die Kickstatter Kreisliga gewettet wird, könnte man doch denken, dass da irgendwas faul ist...");

		Blog.Add("q4", "Wie hängen Spielsucht, Schulden und Betrug zusammen?");
		Blog.Add("q4_hint", "Spiel- manipulation");
		Blog.Add("q4_a1", "gar nicht");
		Blog.Add("q4_a2", "gut geschummelt ist halb gewonnen");
		Blog.Add("q4_a3", "Kein Spaß ohne Risiko");
		Blog.Add("q4_a4", "Schuldner sind manipulierbar");
		Blog.Add("q4_blog", "Klappe halten, weiter machen?\n\nNatürlich halten alle dicht, da jeder Beteiligte sich strafbar macht und zusätzlich von der 'Organisation' bedroht wird. Aus Angst vor Polizei und Mafia driften die Erpressten in eine Welt aus Lügen und Betrug ab, aus der sie ohne Hilfe schwer wieder heraus kommen...");

		// Answer texts are shown as given. A change to one of them does not change which answer
		// number the quiz treats as correct.
		Blog.Add("q5", "Wie lautet die Telefonnummer der DLTB-Telefonberatung zur Glücksspielsucht?");
		Blog.Add("q5_hint", "Check- Dein- Spiel.de");
		Blog.Add("q5_a1", "123 456 789");
		Blog.Add("q5_a2", "8000 2468 10");
		Blog.Add("q5_a3", "0800 2 37 27 00");
		Blog.Add("q5_a4", "0800 1 37 27 00");
		Blog.Add("q5_blog", "Wettskandal aufgedeckt!\n\nHorst-Detlef H. (47) - stadtbekannt als 'Sportwettenkönig Hengst' - hatte versucht, das Spiel Kickstatt/Hammerhausen zu manipulieren. Durch einen anonymen Hinweis konnte er überführt und festgenommen werden. Es war also ein faires Spiel - und FC Kickstatt hat nach einem unerwartet harten Kampf 2:1 gewonnen!!!");

		//Job
		Job.Add("karriere1",	"Leicht verdientes Geld!");
		// Career texts karriere1 to karriere5 cover five levels. The four karriereUp texts below
		// cover the four steps between them, from the lowest level up to the top.
		Job.Add("karriere2",	"Blinkende Knöpfe drücken - genau dein Job!");
		Job.Add("karriere3",	"Dir entgeht kein Langfinger!");
		Job.Add("karriere4",	"Buchhaltung, Personal, Bestellungen - ohne dich läuft hier nichts.");
        Job.Add("karriere5",	"Du hast es bis ganz nach oben geschafft!");
		// The opening hours and the lateness cutoff are not enforced in this table; this is only
		// the refusal text.
		Job.Add("zuSpaet",		"So spät brauchst du gar nicht erst anzufangen! Komme morgen wieder!");
		// The karriereUp texts start with \n\n so they form a new paragraph when shown after
		// another job text.
		Job.Add("karriereUpKasse",		"\n\nAufstieg! Du arbeitest ab jetzt an der Kasse!");
		Job.Add("karriereUpDetektiv",	"\n\nAufstieg! Du arbeitest ab jetzt als Kaufhausdetektiv!");
		Job.Add("karriereUpStellv",		"\n\nAufstieg! Du bist jetzt stellvertretender Filialleiter!");
		Job.Add("karriereUpLeiter",		"\n\nGlückwunsch! Du bist jetzt der Filialleiter!");
		Job.Add("schonGearbeitet",		"Du hast heute schon gearbeitet.");
		// The fine and the career reset in the polizei text below are wording only; this class
		// changes neither money nor career level.
		Job.Add("klauen",				"Du KÖNNTEST dir ein wenig Extra-Taschengeld aus der Kasse klauen.\n\nAber wenn du erwischt wirst, ist deine Karriere futsch.");
		Job.Add("polizei",				"Erwischt! 50€ Strafe und du musst deine Karriere wieder von vorne beginnen!");
		
		//Gamble
		Gamble.Add("automat",		"Diese Lichter sind hypnotisierend.\nMindesteinsatz: 1€");
		// Every minimum bet here appears only inside the text. Changing a real minimum elsewhere
		// leaves these numbers unchanged unless the strings are edited too.
		Gamble.Add("poker",			"All in? Oder doch eher 'alles weg'?\nMindesteinsatz: 50€");
		Gamble.Add("online",		"Online braucht man kein Pokerface.\nMindesteinsatz: 5€");
		Gamble.Add("blackjack",		"Meine Oma nannte das immer '17+4'\nMindesteinsatz: 25€");
		Gamble.Add("roulette",		"Wenn die Kugel rollt, rollt der Rubel?\nMindesteinsatz: 50€");
		// Streetfight has one betting text and three variants for daytime, early evening, and the
		// state after its owner is gone.
		Gamble.Add("streetfight",	"Die stärksten Kämpfer der Stadt treten hier an!\nMindesteinsatz: 100€");
		Gamble.Add("streetfight_day",		"Das hier ist die Streetfight-Arena von Hengst.\n\nTagsüber ist hier aber nichts los.");
		Gamble.Add("streetfight_evening",	"Die Streetfight-Arena von Hengst.\n\nAber es geht hier wohl erst später los.");
		Gamble.Add("streetfight_nope",		"Hier war die Streetfight-Arena von Hengst.\n\nOb es im Knast Höllen-Hörnchen gibt?");

		//Map
		Map.Add("smarkt", "Supermärkte gibt es überall.\nAber nur dieser hier gibt dir einen Job!\n\ngeöffnet:\n 9 - 17 Uhr");
		// The opening hours in the map texts are display only and are not checked against the game
		// clock here.
		Map.Add("casino", "Black Jack! Roulette! Riesen-Gewinne!\n\nTäglich ab 20 Uhr!");
		Map.Add("beratung", "Zwischen 8 und 18 Uhr kannst du dich hier beraten lassen.");
	
		//urls
		Urls.Add("url_FaulesSpiel", "https://www.faules-spiel.de");
		Urls.Add("url_CheckDeinSpiel", "https://www.check-dein-spiel.de");
		Urls.Add("url_VerspielNicht", "https://www.verspiel-nicht-dein-leben.de");
        // Links url_blog1 to url_blog5 are numbered like quiz entries q1 to q5. Several entries
        // hold the same address, so updating one link may mean updating its duplicate under
        // another key.
        Urls.Add("url_blog1", "https://de.wikipedia.org/wiki/Fu%C3%9Fball-Wettskandal_2005");
        Urls.Add("url_blog2", "https://www.gemeinsam-gegen-spielmanipulation.de/de/");
        Urls.Add("url_blog3", "https://de.wikipedia.org/wiki/Ante_%C5%A0apina");
        Urls.Add("url_blog4", "https://www.gemeinsam-gegen-spielmanipulation.de/de/");
        Urls.Add("url_blog5", "https://www.check-dein-spiel.de");
    
		//auswertung
		Auswertung.Add("end_freunde1",	"Du hast gute Freunde, die sich auf Dich verlassen können.");
		// Each end_ group holds one text per outcome, and the caller picks the number.
		Auswertung.Add("end_freunde2",	"Du hast deine Freundschaften nicht besonders gut gepflegt.");
		Auswertung.Add("end_karriere1",	"Deine Karriere läuft super!\nWeiter so!");
		Auswertung.Add("end_karriere2",	"Du hast es im Job leider\nnicht sehr weit gebracht.");
		// Blog grades are added from end_blog5 down to end_blog1. By content, 5 is the best
		// outcome and 1 the worst.
		Auswertung.Add("end_blog5",		"Dein Blog ist ein großer Erfolg!");
		Auswertung.Add("end_blog4",		"Dein Blog ist ein heißer Geheimtipp!");
		Auswertung.Add("end_blog3",		"Dein Blog hat ein paar treue Leser.");
		Auswertung.Add("end_blog2",		"Dein Blog kennt kaum jemand.");
		Auswertung.Add("end_blog1",		"Du bist absolut kein Blogger.");
		// Holiday outcomes run from end_urlaub1, the best by content, to end_urlaub3, the worst.
		Auswertung.Add("end_urlaub1",	"Dein Geld hat für einen romantischen Urlaub mit Jenny gereicht!");
		Auswertung.Add("end_urlaub2",	"Dein Geld hat leider nicht für einen Urlaub mit Jenny gereicht. Sie bleibt trotzdem bei dir!");
		Auswertung.Add("end_urlaub3",	"Jenny hat Schluss gemacht und du musst alleine in den Urlaub fahren.");
		// Three debt outcomes: paid, unpaid after the deadline, and Hengst gone.
		Auswertung.Add("end_hengst1",	"Du hast deine Schulden bei Hengst beglichen.");
		Auswertung.Add("end_hengst2",	"Du konntest Hengst nach 10 Tagen nicht bezahlen - er macht dich zu seinem persönlichen Knecht für finstere Geschäfte.");
		Auswertung.Add("end_hengst3",	"Hengst siehst du so schnell nicht mehr wieder!");
		// Two entries only, end_schulden1 for no debts with friends and end_schulden2 for open
		// debts.
		Auswertung.Add("end_schulden1",	"Du hast keine Schulden bei deinen Freunden!");
		Auswertung.Add("end_schulden2",	"Du hast Schulden bei deinen Freunden!");
		// Addiction outcomes run from end_sucht1, overcome, to end_sucht5, the strongest hold, by
		// content.
		Auswertung.Add("end_sucht1",	"Du hast deinen Hang zum Glücksspiel überwunden und lebst glücklich bis ans Ende deiner Tage!");
		Auswertung.Add("end_sucht2",	"Du spielst manchmal Glücksspiele, hast aber alles unter Kontrolle.");
		Auswertung.Add("end_sucht3",	"Du hast nie mit dem Glücksspiel aufgehört.");
		Auswertung.Add("end_sucht4",	"Das Glücksspiel hat auch weiterhin viel Macht über dich!");
		Auswertung.Add("end_sucht5",	"Du bist ein echter Zocker - aber am Ende gewinnt immer die Bank!");
	}
	
	// replace [PLAYER] by player name
	public void replacePlayerName(ref string theString)
	{
		// The name is fetched from GameStats on every call, unlike the cost values in lang_DE. A
		// name set after loading is therefore used in every later replacement.
		string playerName = GameStats.getStat("player_name");
		// string.Replace is case-sensitive and replaces every [PLAYER] in the text; a lower-case
		// marker stays as it is. It returns a new string, and the ref parameter stores that string
		// back in the caller's variable. If the name comes back null, Replace removes the marker;
		// a null text throws NullReferenceException.
		theString = theString.Replace("[PLAYER]", playerName);
	}

}
