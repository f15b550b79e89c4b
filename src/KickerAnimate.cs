/*
 * Plays a one-shot kick animation on Start: the object follows "KickerPath" from 0.25 to 0.75
 * seconds, shrinks to 0.9 from 0.5 to 1 second, and is deactivated at 1 second.
 */
using UnityEngine;

public class KickerAnimate : MonoBehaviour
{
    private float animateDur = 0.5f;

    // Start is called before the first frame update
    void Start()
    {
        animateBall();
    }
    
    public void animateBall()
    {
        iTween.ScaleTo(gameObject, iTween.Hash(
            "scale", new Vector3(0.9f, 0.9f, 0.9f), 
            "delay", 0.5f,
            "time", 0.5f,
            "easetype", iTween.EaseType.easeOutSine
        ));
        
        iTween.MoveTo(gameObject, iTween.Hash(
            "path", iTweenPath.GetPath("KickerPath"),
            "delay", 0.25f,
            "time", 0.5f,
            "easetype", iTween.EaseType.easeOutSine
        ));
        
        // animateDur * 2 is 1 second, which is when the later scale tween ends, so the object
        // hides only after both tweens finish.
        Invoke("hideBall", animateDur * 2);
    }
    
    void hideBall()
    {
        gameObject.SetActive(false);
    }
}
