/*
 * Spins a wheel and ball for a result decided by the caller, shows that result after
 * AnimationDuration and destroys the popup AnimationDuration plus 1 s later.
 */
using UnityEngine;
using UnityEngine.UI;

public class PopRoulette : MonoBehaviour {
	public float AnimationDuration = 1.5f;
	public bool doAnimate = true;
	public GameObject TextContainerGewonnen, TextContainerVerloren;
	public Text GewinnText, VerlustText;
	public Image Kugel, Dreher;

	float lVal;
	bool gambleWinning;
	private int ReinGewinn;
	private MainGameLogic MainGameLogic;

	void Start()
	{
		MainGameLogic = GameObject.Find("MainGameLogic").GetComponent<MainGameLogic>();

		// This is the spin step in degrees per frame. Update lowers it by 0.05 each frame, so a
		// full spin-down from 20 takes 400 frames, and its real speed follows the frame rate.
		lVal = 20;
	}

	public void StartGamble(bool winning, int reingewinn)
	{
		gambleWinning = winning;
		ReinGewinn = reingewinn;
		TextContainerGewonnen.SetActive(false);
		TextContainerVerloren.SetActive(false);
		Invoke("stopAnimation", AnimationDuration);
	}

	void Update()
	{
		// doAnimate starts true, so spinning begins on the first frame rather than at StartGamble;
		// stopAnimation halts it early.
		if (doAnimate == true)
		{
			lVal = lVal - 0.05f;
			if (lVal <= 0)
			{
				lVal = 0;
				doAnimate = false;
			}
			Dreher.transform.Rotate(new Vector3(0,0,lVal));
			// The ball turns by the same step in the opposite direction to the wheel.
			Kugel.transform.Rotate(new Vector3(0,0,-lVal));
		}

		MainGameLogic.popupIsOpen = true;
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
			VerlustText.text = ReinGewinn + " €";
		}

		doAnimate = false;
		Invoke("killPop", AnimationDuration + 1f);
	}

	public void killPop()
	{
		MainGameLogic.popupIsOpen = false;
		Destroy(this.gameObject);
	}
}
