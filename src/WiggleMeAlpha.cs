/*
 * Fades a SpriteRenderer's alpha up and down along a sine of a phase advanced by wPlus each frame.
 */
using UnityEngine;

public class WiggleMeAlpha : MonoBehaviour
{


    private float w = 0.1f;

    public float wPlus = 0.1f;
    public float strength = 1f;
    public float alphaOffset = 0;



    public bool isWiggling = true;


    // Update is called once per frame
    void Update()
    {
        if (isWiggling)
        {
            float valSin = Mathf.Sin(w) * strength;
            float valCos = Mathf.Cos(w) * strength;
            w = w + wPlus;

            var tempColor = gameObject.GetComponent<SpriteRenderer>().color;
            // Alpha ranges from alphaOffset minus strength to alphaOffset plus strength; for
            // example, strength 0.5 and alphaOffset 0.5 give 0 to 1.
            tempColor.a = valSin + alphaOffset;
            
            gameObject.GetComponent<SpriteRenderer>().color = tempColor;       
        }

    }
}
