/*
 * Shows career progress as up to five tick objects, either derived from the "karriere" stat or
 * given directly, and passes mouse clicks on to the PopKarriere on the same object.
 */
using UnityEngine;

public class Karriereplan : MonoBehaviour
{
    public GameObject[] Haekchen;

    private GameStats GameStats;

    private PopKarriere PopKarriere;

    void Awake()
    {
        GameStats = GameObject.Find("MainGameLogic").GetComponent<GameStats>();
        PopKarriere = GetComponent<PopKarriere>();
    }

    public void showCareer() 
    {
        foreach (var item in Haekchen)
        {
            item.SetActive(false);
        }

        // After clamping to 9, mapping 0..10 onto 0..5 yields at most 4: 9 gives 45/10 = 4, 7
        // gives 3, and 1 gives 0, so the stat path never ticks the fifth box.
        int karriere = int.Parse(GameStats.getStat("karriere"));
        if (karriere > 9) {
            karriere = 9;
        }

        int stufe = GameStats.map(karriere, 0, 10, 0, 5);

        if (stufe > 5) {
            stufe = 5;
        }

        for (int i=0; i<stufe; i++)
        {
            Haekchen[i].SetActive(true);
        }
    }

    /// <summary>
    /// Clears the first five entries, so Haekchen needs at least five; stufe must not exceed the
    /// array length.
    /// </summary>
    public void showCareer(int stufe)
    {
        for (int i=0; i <=4; i++) {
            Haekchen[i].SetActive(false);
        }

        for (int i=0; i<stufe; i++)
        {
            Haekchen[i].SetActive(true);
        }
    }

    void OnMouseDown()
    {
        PopKarriere.stopAnimation();
        PopKarriere.popOut();
    }
}
