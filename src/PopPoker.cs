/*
 * Animates a poker hand for a result the caller has already decided. StartGamble stores the win
 * flag and amount, deals five random card sprites, fans the cards after 0.5 s and shows the result
 * after AnimationDuration. killPop follows AnimationDuration plus 1 s later and clears the
 * popupIsOpen flag that Update raises every frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class PopPoker : MonoBehaviour {
	public float AnimationDuration = 1.5f;
	public bool doAnimate;
	public GameObject TextContainerGewonnen, TextContainerVerloren;
	public Text GewinnText, VerlustText;
	public Image[] Cards;
	public Sprite[] CardIcons;

	float lVal;
	bool gambleWinning;
	private int ReinGewinn;
	private MainGameLogic MainGameLogic;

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
		// Each card independently takes one of the first seven CardIcons, so repeats are possible,
		// and CardIcons needs at least seven entries.
		int c1 = Random.Range(0, 7);
		int c2 = Random.Range(0, 7);
		int c3 = Random.Range(0, 7);
		int c4 = Random.Range(0, 7);
		int c5 = Random.Range(0, 7);
		Cards[0].sprite = CardIcons[c1];
		Cards[1].sprite = CardIcons[c2];
		Cards[2].sprite = CardIcons[c3];
		Cards[3].sprite = CardIcons[c4];
		Cards[4].sprite = CardIcons[c5];
		Invoke("startAnimation", 0.5f);
		Invoke("stopAnimation", AnimationDuration);
	}

	public void startAnimation()
	{
		doAnimate = true;

        Vector3 start = new Vector3(0,0,0);
        Vector3 end = new Vector3(0, 0, 30);

		// The z angle runs from 0 to 30 through rotC1. With the default 1.5 s duration and the 0.5
		// s start delay, the tween ends at 2 s, after stopAnimation has already shown the result
		// at 1.5 s.
		iTween.ValueTo(gameObject, iTween.Hash("from", start,"to", end, "time", AnimationDuration,"delay",0f,"easeType", iTween.EaseType.easeOutBounce, "onupdatetarget", gameObject, "onupdate", "rotC1" ));
	}


	void rotC1(Vector3 vrotation)
	{
		// Fans the hand around the middle card, which is never rotated: at the end cards 0, 1, 3
		// and 4 stand at 30, 15, -15 and -30 degrees.
		Cards[0].GetComponent<RectTransform>().rotation = Quaternion.Euler(vrotation);
		Cards[1].GetComponent<RectTransform>().rotation = Quaternion.Euler(vrotation*0.5f);
		Cards[3].GetComponent<RectTransform>().rotation = Quaternion.Euler(vrotation* -0.5f);
		Cards[4].GetComponent<RectTransform>().rotation = Quaternion.Euler(vrotation*-1);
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

	void Update()
	{
		MainGameLogic.popupIsOpen = true;
	}

	public void killPop()
	{
		MainGameLogic.popupIsOpen = false;
		Destroy(this.gameObject);
	}
}
