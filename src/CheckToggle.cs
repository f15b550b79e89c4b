/*
 * Sets a UI Toggle to match a current setting without firing its listeners: music volume, sound
 * volume or fullscreen, depending on which flag is set.
 */
using UnityEngine;
using UnityEngine.UI;
using Hellmade.Sound;

public class CheckToggle : MonoBehaviour
{
    private Splayer Splayer;

    public bool checkBGM;
    public bool checkSFX;
    public bool checkFullscreen;

    void Start()
    {
        Splayer = GameObject.Find("MainGameLogic").GetComponent<Splayer>();
    }

    public void Check()
    {
        
        // The flags are tested in the order BGM, SFX, fullscreen, so if several are set only the
        // first one counts.
        if (checkBGM)
        {
            // A positive volume means on and exactly zero means off; a negative volume matches
            // neither branch and leaves the toggle unchanged.
            if (EazySoundManager.GlobalMusicVolume > 0.0f)
            {
                gameObject.GetComponent<Toggle>().SetIsOnWithoutNotify(true);
            }
            else if (EazySoundManager.GlobalMusicVolume == 0.0f)
            {
                gameObject.GetComponent<Toggle>().SetIsOnWithoutNotify(false);
            }
        }
        else if (checkSFX)
        {
            if (EazySoundManager.GlobalSoundsVolume > 0.0f)
            {
                gameObject.GetComponent<Toggle>().SetIsOnWithoutNotify(true);
            }
            else if (EazySoundManager.GlobalSoundsVolume == 0.0f)
            {
                gameObject.GetComponent<Toggle>().SetIsOnWithoutNotify(false);
            }
        }
        else if (checkFullscreen)
        {
            gameObject.GetComponent<Toggle>().SetIsOnWithoutNotify(Screen.fullScreen) ;
        }
    }

}
