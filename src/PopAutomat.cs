/*
 * Shows a slot-machine popup. StartGamble stores the outcome and amount, and Update spins the
 * three reels with random icons each frame. stopWalzen then shows the win or loss text and
 * schedules killPop, which clears the popup flag and destroys the object.
 */
using UnityEngine;
using UnityEngine.UI;

public class PopAutomat : MonoBehaviour
{
	public float AnimationDuration = 1.5f;
	public Sprite[] WalzenIcons;
	public Image[] Walzen;
	
	public GameObject TextContainerGewonnen;
	public GameObject TextContainerVerloren;
	bool doAnimate = true;
	bool gambleWinning;
	
	public Text GewinnText;
	public Text VerlustText;

	int ReinGewinn;
	
	/* script refs go here */
	MainGameLogic MainGameLogic;
	/* -- */
	
	void Start()
	{
		MainGameLogic = GameObject.Find("MainGameLogic").GetComponent<MainGameLogic>();
	}

	public void StartGamble(bool winning, int reingewinn)
	{
		gambleWinning = winning;
		ReinGewinn = reingewinn;

		TextContainerGewonnen.SetActive(false);
		TextContainerVerloren.SetActive(false);
		Invoke("stopWalzen", AnimationDuration);
	}
	
	void Update()
	{
		// The flag is set on every frame, so it stays set until killPop clears it just before
		// destroying the object.
		MainGameLogic.popupIsOpen = true;

		if(doAnimate)
		{
			runWalzen();
		}
	}
	
	public void runWalzen()
	{
		// Random.Range(0,7) yields 0 to 6, so WalzenIcons needs at least seven sprites.
		int WalzeRandom1 = Random.Range(0,7);
		int WalzeRandom2 = Random.Range(0,7);
		int WalzeRandom3 = Random.Range(0,7);

		Walzen[0].sprite = WalzenIcons[WalzeRandom1];
		Walzen[1].sprite = WalzenIcons[WalzeRandom2];
		Walzen[2].sprite = WalzenIcons[WalzeRandom3];
	}

	public void stopWalzen()
	{
		if(gambleWinning)
		{
			TextContainerGewonnen.SetActive(true);
			TextContainerVerloren.SetActive(false);
			GewinnText.text = ReinGewinn.ToString()+" €";

			// A win shows one random icon on all three reels; a loss keeps the icons from the last
			// spin.
			int WalzeRandom1 = Random.Range(0,7);

			Walzen[0].sprite = WalzenIcons[WalzeRandom1];
			Walzen[1].sprite = WalzenIcons[WalzeRandom1];
			Walzen[2].sprite = WalzenIcons[WalzeRandom1];
		}
		else
		{
			TextContainerGewonnen.SetActive(false);
			TextContainerVerloren.SetActive(true);
			VerlustText.text = ReinGewinn.ToString()+" €";
		}
		doAnimate = false;
		// With the default duration of 1.5 seconds, the popup stays 2.5 seconds after the reels
		// stop.
		Invoke("killPop", AnimationDuration+1.0f);
	}

	public void killPop()
	{
		MainGameLogic.popupIsOpen = false;
		Destroy(gameObject);
	}
}
