/*
 * Swings the object's local position along x and/or y around where it started, using the sine or
 * cosine of a phase that advances every frame. StartSwing sets the speed level and restarts the
 * motion; StopSwingGetPos freezes it and reports where it stopped.
 */
using UnityEngine;

public class SwingMe : MonoBehaviour
{


    /// <summary>
    /// Phase angle in radians, advanced by wPlus each frame.
    /// </summary>
    private float w = 0.1f;

    private float currentLevel;
    public float wPlus = 0.1f;
    public float strength = 1f;

    public float swingMinimum = 2.0f;
    public float swingPerLevelFactor = 0.025f;

    public bool isSwinging = true;
    public bool swingX = true;
    public bool swingY =false;

    public bool UseCos = true;

    private float startX;
    private float startY;

    // Start is called before the first frame update
    void Start()
    {
        startX = transform.localPosition.x;
        startY = transform.localPosition.y;
        currentLevel = 1.0f;
    }

    // Update is called once per frame
    void Update()
    {
        if (isSwinging)
        {
            // The sine variant is shifted down by half the strength: with strength 1 it runs from
            // -1.5 to 0.5, while cosine runs from -1 to 1.
            float valSin = Mathf.Sin(w) * strength - strength * 0.5f;
            float valCos = Mathf.Cos(w) * strength;

            // wPlus is recomputed every frame, so its inspector value is overwritten. Level 4 with
            // the defaults gives 2.0 + 4*0.025 = 2.1 radians per frame, which makes the speed
            // depend on frame rate.
            wPlus = swingMinimum + (currentLevel * swingPerLevelFactor);
            w = w + wPlus;


            float swingNewX = 0;
            float swingNewY = 0;

            if (UseCos)
            {
                if (swingX)
                {
                    swingNewX = valCos;
                }
                if (swingY)
                {
                    swingNewY = valCos;
                }
            } 
            else
            {
                if (swingX)
                {
                    swingNewX = valSin;
                }
                if (swingY)
                {
                    swingNewY = valSin;
                }
            }
            gameObject.transform.localPosition = new Vector3(startX + swingNewX,startY + swingNewY, gameObject.transform.localPosition.z); 

        }

    }

    public void StartSwing(int level) {
        isSwinging = true;
        currentLevel = level;
    }

    /// <summary>
    /// Returns local x when swingX is set, otherwise local y, even if both axes are swinging.
    /// </summary>
    public float StopSwingGetPos() {
        
        float realxY = 0;
        
        isSwinging = false;
        if (swingX) {
            realxY = transform.localPosition.x;
        }
        else {
            realxY = transform.localPosition.y;
        }

        // give position back
        return realxY;
    }
}
