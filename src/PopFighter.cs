/*
 * Runs a betting fight between two randomly drawn animals. Start fills both images and button
 * labels, StartGamble stores the stake and resets the view, and chooseAnimal draws the winner and
 * starts a chain of Invoke calls: moveAnimalsToCenter, showDust 1 s later, showWinner 2 s after
 * that, endFight 1 s after that, stopAnimation 0.5 s later, and killPop after AnimationDuration
 * plus 1 s. endFight settles the bet against the money and game counters in GameStats.
 */
using UnityEngine;
using UnityEngine.UI;

public class PopFighter : MonoBehaviour {
	public float AnimationDuration = 1.5f;
	public bool doAnimate = true;
	public GameObject TextContainerGewonnen, TextContainerVerloren;
	public Text GewinnText, VerlustText;
	public GameObject Title1, Title2, Btn1, Btn2, StaubPartikel;
	public Image Animal1, Animal2, Versus;
	public Sprite[] AnimalSprites;
	public GameObject Animal1GO, Animal2GO, vsGO;

	private bool gambleWinning;
	private int Einsatz, ReinGewinn, chosenAnimal, fightWinner;
	private Actions Actions;
	private GameStats GameStats;
	private MainGameLogic MainGameLogic;
	private Splayer Splayer;

	void Start()
	{
		MainGameLogic = GameObject.Find("MainGameLogic").GetComponent<MainGameLogic>();
		Actions = GameObject.Find("MainGameLogic").GetComponent<Actions>();
		GameStats = GameObject.Find("MainGameLogic").GetComponent<GameStats>();
		Splayer = GameObject.Find("MainGameLogic").GetComponent<Splayer>();

		// Random.Range with int arguments excludes the upper bound, so every sprite in
		// AnimalSprites can be picked here; both animals may also get the same sprite.
		Animal1.sprite = AnimalSprites[Random.Range(0, AnimalSprites.Length)];
		Animal2.sprite = AnimalSprites[Random.Range(0, AnimalSprites.Length)];
		// The button captions are the sprite asset names, so those names are what the player picks
		// between.
		Btn1.GetComponentInChildren<Text>().text = Animal1.sprite.name;
		Btn2.GetComponentInChildren<Text>().text = Animal2.sprite.name;
	}

	public void StartGamble(int einsatz)
	{
		Einsatz = einsatz;
		TextContainerGewonnen.SetActive(false);
		TextContainerVerloren.SetActive(false);
		// Clears any earlier pick; chooseAnimal sets the real one before the fight chain starts.
		chosenAnimal = 0;
		StaubPartikel.SetActive(false);
		Animal1GO.SetActive(true);
		Animal2GO.SetActive(true);
		vsGO.SetActive(true);
	}

	void Update()
	{
		// The flag is raised every frame while the popup lives. killPop clears it in the same call
		// that destroys the object, so no later frame raises it again.
		MainGameLogic.popupIsOpen = true;
	}

	public void chooseAnimal(int an)
	{
		Btn1.SetActive(false);
		Btn2.SetActive(false);
		Title1.SetActive(false);
		Title2.SetActive(false);
		chosenAnimal = an;
		// The int overload excludes 3, so the winner is 1 or 2, each equally likely; endFight
		// counts a win only if chooseAnimal got the same number.
		fightWinner = Random.Range(1, 3);
		moveAnimalsToCenter();
	}

	void moveAnimalsToCenter()
	{
		float moveDuration = 1;
		// Both animals tween to the same local point, so they meet on top of each other where the
		// dust cloud appears.
		Vector3 To = new Vector3(0, 17, 0);
		iTween.MoveTo(Animal1.gameObject, iTween.Hash("position", To, "time", moveDuration, "islocal", true, "easetype", iTween.EaseType.easeOutBounce));
		iTween.MoveTo(Animal2.gameObject, iTween.Hash("position", To, "time", moveDuration, "islocal", true, "easetype", iTween.EaseType.easeOutBounce));
		vsGO.SetActive(false);
		// The Invoke delay equals the tween time, so the dust appears as the bounce ends.
		Invoke("showDust", moveDuration);
	}
	void showDust()
	{
		Splayer.PlayAction(7);
		float dustDuration = 2;
		StaubPartikel.SetActive(true);
		Animal1GO.SetActive(false);
		Animal2GO.SetActive(false);
		Invoke("showWinner", dustDuration);
	}

	void showWinner()
	{
		float showDuration = 1;
		StaubPartikel.SetActive(false);
		if (fightWinner == 1)
		{
			Animal1GO.SetActive(true);
			Animal2GO.SetActive(false);
		}
		else
		{
			Animal1GO.SetActive(false);
			Animal2GO.SetActive(true);
		}
		Invoke("endFight", showDuration);
	}

	void endFight()
	{
		Debug.Log("fightWinner: " + fightWinner);
		Debug.Log("chosenAnimal: " + chosenAnimal);
		
		// The stats are stored as strings. If one is not a number, the parse throws and endFight
		// stops before writing any stat or scheduling stopAnimation.
		int geld = int.Parse(GameStats.getStat("geld"));
		int spiele = int.Parse(GameStats.getStat("gspiele"));
		int geldGewonnen = int.Parse(GameStats.getStat("geld_gewonnen"));
		float geldEingesetzt = float.Parse(GameStats.getStat("geld_eingesetzt"));
		// Every fight counts as one game and adds the full stake to the staked total, win or lose.
		spiele = spiele + 1;
		geldEingesetzt = geldEingesetzt + Einsatz;

		if (fightWinner == chosenAnimal)
		{
			Debug.Log("WINNER!");
			// A win pays half the stake in integer division: a stake of 15 gives 7, and a stake of
			// 1 gives 0.
			ReinGewinn = Einsatz / 2;
			geld = geld + ReinGewinn;
			geldGewonnen = geldGewonnen + ReinGewinn;
			gambleWinning = true;
			int gspiele_gewonnen = int.Parse(GameStats.getStat("gspiele_gewonnen"));
			gspiele_gewonnen++;
			GameStats.setStat("gspiele_gewonnen", gspiele_gewonnen.ToString());
		}
		else
		{
			Debug.Log("LOSER!");
			// A loss takes the whole stake from both the balance and the net winnings total, so
			// geld_gewonnen can drop below zero.
			geld = geld - Einsatz;
			geldGewonnen = geldGewonnen - Einsatz;
			gambleWinning = false;
		}


		Actions.gamble("streetfight", Einsatz);


		GameStats.setStat("geld", geld.ToString());
		GameStats.setStat("geld_gewonnen", geldGewonnen.ToString());
		GameStats.setStat("gspiele", spiele.ToString());
		GameStats.setStat("geld_eingesetzt", geldEingesetzt.ToString());
		Debug.Log("Fighter gewonnen: " + gambleWinning.ToString());
		Debug.Log("geldGewonnenGesamt: " + geldGewonnen);
		Debug.Log("spieleGesamt: " + spiele);
		Debug.Log("Einsatz: " + Einsatz);
		Debug.Log("ReinGewinn: " + ReinGewinn);
		Debug.Log("=_=_=_=_=_=_=_=_=_=_=_=_=_=_=_");
		Invoke("stopAnimation", 0.5f);
	}

	public void stopAnimation()
	{

		if (gambleWinning == true)
		{
			TextContainerGewonnen.SetActive(true);
			TextContainerVerloren.SetActive(false);
			GewinnText.text = ReinGewinn.ToString() + " €";
		}
		else
		{
			TextContainerGewonnen.SetActive(false);
			TextContainerVerloren.SetActive(true);
			// On a loss the full stake is shown, which matches what endFight deducted.
			VerlustText.text = Einsatz + " €";
		}

		doAnimate = false;
		// With the default AnimationDuration the popup stays 2.5 s after the result text appears.
		Invoke("killPop", AnimationDuration + 1f);
	}

	public void killPop()
	{
		MainGameLogic.popupIsOpen = false;
		Destroy(this.gameObject);
	}
}
