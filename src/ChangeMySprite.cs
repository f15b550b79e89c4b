/*
 * Each frame, shows one of two sprites on this object's SpriteRenderer, chosen by the "blog" stat
 * in the GameStats component on the object named "MainGameLogic". Start must find that component
 * before Update runs.
 */
using UnityEngine;


public class ChangeMySprite : MonoBehaviour
{
    public Sprite Question;
    public Sprite Answer;
    
    private MainGameLogic MainGameLogic;
    private GameStats GameStats;

    public void showQuestion() 
    {
        GetComponent<SpriteRenderer>().sprite = Question;
    }

    public void showAnswer() 
    {
        GetComponent<SpriteRenderer>().sprite = Answer;
    }

    void Start()
    {
        MainGameLogic = GameObject.Find("MainGameLogic").GetComponent<MainGameLogic>();
        GameStats = GameObject.Find("MainGameLogic").GetComponent<GameStats>();
    }

    void Update()
    {
        // The stat is a string and is parsed every frame; 5 or more shows Answer, anything lower
        // shows Question.
        if (int.Parse(GameStats.getStat("blog")) >= 5) {
            showAnswer();
        } else {
            showQuestion();
        }
    }
}
