/*
 * Dresses a character made of a head Image and a body Image. currentHead and currentBody each
 * select one of eight outfit sprite arrays (1 to 8), and showMood takes the sprite at the mood
 * index from the selected arrays. The plus and minus methods cycle the selections with wraparound
 * but do not redraw, so showMood must be called afterwards for a change to appear.
 */
using UnityEngine;
using UnityEngine.UI;


public class SetMood : MonoBehaviour
{
    public Sprite[] HeadSprites;
    public Sprite[] BodySprites;

    public Sprite[] HeadSpritesB;
    public Sprite[] BodySpritesB;

    public Sprite[] HeadSpritesSkate;
    public Sprite[] BodySpritesSkate;

    public Sprite[] HeadSpritesPulli;
    public Sprite[] BodySpritesPulli;

    public Sprite[] HeadSpritesLeder;
    public Sprite[] BodySpritesLeder;

    public Sprite[] HeadSpritesHemd;
    public Sprite[] BodySpritesHemd;

    public Sprite[] HeadSpritesFupp;
    public Sprite[] BodySpritesFupp;

    public Sprite[] HeadSpritesDet;
    public Sprite[] BodySpritesDet;

    public GameObject TheHead;
    public GameObject TheBody;
    
    private MainGameLogic MainGameLogic;
    private GameStats GameStats;

    /// <summary>
    /// Selections 1 to 8 pick, in order, the plain arrays, B, Skate, Pulli, Leder, Hemd, Fupp and
    /// Det.
    /// </summary>
    public int currentHead = 1;
    public int currentBody = 1;

    // Start is called before the first frame update
    void Start()
    {
        MainGameLogic = GetComponent<MainGameLogic>();
        GameStats = GetComponent<GameStats>();
    }

    /// <summary>
    /// Resets both selections and redraws at mood index 1, not 0.
    /// </summary>
    public void resetDress() 
    {

      currentHead = 1;
      currentBody = 1;
      showMood(1);
    }

    public void headPlus() 
    {

      // Wraps forward: 8 plus one becomes 9, which is reset to 1.
      currentHead += 1;

      if (currentHead > 8)
      {
          currentHead = 1;
      }
      Debug.Log("currentHead " + currentHead);
      
    }

    public void headMinus() 
    {
      // Wraps backward: 1 minus one becomes 0, which is set to 8.
      currentHead -= 1;

      if (currentHead < 1)
      {
          currentHead = 8;
      }
      Debug.Log("currentHead " + currentHead);
    }
    public void bodyPlus() 
    {
      currentBody += 1;

      if (currentBody > 8)
      {
          currentBody = 1;
      }
      Debug.Log("currentBody " + currentBody);
        
    }
    public void bodyMinus() 
    {
      currentBody -= 1;

      if (currentBody < 1)
      {
          currentBody = 8;
      }
      Debug.Log("currentBody " + currentBody);
    }

    /// <summary>
    /// There is no range check; a value outside 1..8 makes showMood skip the head and leave its
    /// current sprite.
    /// </summary>
    public void setHeadStyle(int newStyle)
    {
        currentHead = newStyle;
    }

    public void setBodyStyle(int newStyle)
    {
        currentBody = newStyle;
    }

    /// <summary>
    /// moodLevel indexes the chosen arrays directly, so each array in use needs an entry at that
    /// index. Head and body are chosen independently: head 3 with body 5 shows
    /// HeadSpritesSkate[moodLevel] and BodySpritesLeder[moodLevel].
    /// </summary>
    public void showMood(int moodLevel) {
        // head
        if (currentHead == 1) 
        {
            TheHead.GetComponent<Image>().sprite = HeadSprites[moodLevel];
        }
        if (currentHead == 2)
        {
            TheHead.GetComponent<Image>().sprite = HeadSpritesB[moodLevel];
        }
        if (currentHead == 3) 
        {
            TheHead.GetComponent<Image>().sprite = HeadSpritesSkate[moodLevel];
        }
        if (currentHead == 4)
        {
            TheHead.GetComponent<Image>().sprite = HeadSpritesPulli[moodLevel];
        }
        if (currentHead == 5)
        {
            TheHead.GetComponent<Image>().sprite = HeadSpritesLeder[moodLevel];
        }
         if (currentHead == 6)
        {
            TheHead.GetComponent<Image>().sprite = HeadSpritesHemd[moodLevel];
        }
         if (currentHead == 7)
        {
            TheHead.GetComponent<Image>().sprite = HeadSpritesFupp[moodLevel];
        }
         if (currentHead == 8)
        {
            TheHead.GetComponent<Image>().sprite = HeadSpritesDet[moodLevel];
        }

        //body
        if (currentBody == 1) 
        {
            TheBody.GetComponent<Image>().sprite = BodySprites[moodLevel];
        }
        if (currentBody == 2)
        {
            TheBody.GetComponent<Image>().sprite = BodySpritesB[moodLevel];
        }
        if (currentBody == 3) 
        {
            TheBody.GetComponent<Image>().sprite = BodySpritesSkate[moodLevel];
        }
        if (currentBody == 4)
        {
            TheBody.GetComponent<Image>().sprite = BodySpritesPulli[moodLevel];
        }
        if (currentBody == 5)
        {
            TheBody.GetComponent<Image>().sprite = BodySpritesLeder[moodLevel];
        }
        if (currentBody == 6)
        {
            TheBody.GetComponent<Image>().sprite = BodySpritesHemd[moodLevel];
        }
         if (currentBody == 7)
        {
            TheBody.GetComponent<Image>().sprite = BodySpritesFupp[moodLevel];
        }
         if (currentBody == 8)
        {
            TheBody.GetComponent<Image>().sprite = BodySpritesDet[moodLevel];
        }
    }

}
