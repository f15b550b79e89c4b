/*
 * Shows one of four sprites on an Image, chosen from a per-tick pressure value; ETSprites needs at
 * least four entries.
 */
using UnityEngine;
using UnityEngine.UI;

public class ETMood : MonoBehaviour
{
    public Sprite[] ETSprites;

    public void checkMood(float druckProTick) 
    {
        // Bands are below 0.05 gives 0, 0.05 up to 0.1 gives 1, 0.1 up to 0.5 gives 2, and 0.5 or
        // more gives 3; for example, 0.3 gives sprite 2.
        if (druckProTick < 0.05f)
        {
            setMood(0);
        }
        if (druckProTick >= 0.05f && druckProTick < 0.1f)
        {
            setMood(1);
        }
        if (druckProTick >= 0.1f && druckProTick < 0.5f)
        {
            setMood(2);
        }
        if (druckProTick >= 0.5f)
        {
            setMood(3);
        }

    }

    public void setMood(int theMood) 
    {
        GetComponent<Image>().sprite = ETSprites[theMood];
    }

}
