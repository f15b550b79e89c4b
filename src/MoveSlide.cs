/*
 * Moves the object by a per-frame step that shrinks linearly, and stops after durationInSec
 * through the Invoke in Start.
 */
using UnityEngine;

public class MoveSlide : MonoBehaviour
{
    public bool animateX;
    public bool animateY;
    public float xMove;
    public float yMove;
    public float linearEase = 0.1f;

    public float durationInSec = 2.5f;

    private Vector3 pos;
    private bool doAnimate = true;
    // Start is called before the first frame update
    void Start()
    {

        pos = transform.position;
            
        Invoke("stopAni", durationInSec);
    }

    void stopAni() 
    {
        doAnimate = false;
    }

    void Update() {
        if (doAnimate) {

            // The step is per frame, so the distance depends on frame rate, and the new Vector3
            // sets z to 0. The step keeps shrinking past zero and then reverses: xMove 1 with
            // linearEase 0.1 moves 1, 0.9, and so on, then goes negative after ten frames.
            transform.position = new Vector3(transform.position.x + xMove, transform.position.y + yMove);
            if (animateX) {
                xMove = xMove - linearEase;

            }
            if (animateY) {
                yMove = yMove - linearEase;

            }
        }
    }
}
