/*
 * Each frame, wobbles the object's z rotation and optionally pulses its scale, both driven by the
 * sine and cosine of a phase advanced by wPlus.
 */
using UnityEngine;

public class WiggleMe : MonoBehaviour
{
    private float w = 0.1f;

    public float wPlus = 0.1f;
    public float strength = 1f;
    public float rotationOffset = 0f;

    public float scaleFactor = 0.1f;
    public float scaleOffset = 1f;

    public bool wiggleScale = true;
    public bool isWiggling = true;

    public int xScaleSpriteFactor = 1;
    public int yScaleSpriteFactor = 1;


    // Update is called once per frame
    void Update()
    {
        if (isWiggling)
        {
            float valSin = Mathf.Sin(w) * strength - strength * 0.5f;
            float valCos = Mathf.Cos(w) * strength;
            w = w + wPlus;
            if (wiggleScale) {
                // With strength 1, scaleFactor 0.1 and scaleOffset 1, the uniform scale runs
                // between 0.9 and 1.1; z scale is set to 0.
                transform.localScale = new Vector3(valCos * scaleFactor + (scaleOffset), valCos * scaleFactor + (scaleOffset), 0);
            }
            
            // Multiplies by the integer factors after the pulse; a factor of -1 mirrors the sprite
            // on that axis.
            transform.localScale = new Vector3(transform.localScale.x * xScaleSpriteFactor, transform.localScale.y * yScaleSpriteFactor, transform.localScale.z);
            // The angle is in degrees, so with strength 1 the wobble is only -1.5 to 0.5 degrees
            // around rotationOffset.
            transform.rotation = Quaternion.Euler(0, 0, valSin + rotationOffset);          
        }

    }
}
