/*
 * Keeps the MainGameLogic popup flag true while this object exists, then clears the flag and
 * destroys the object when the timer started in Awake fires.
 */
using UnityEngine;

public class CloseAfterSeconds: MonoBehaviour
{
    public float tInSeconds;

    private MainGameLogic MainGameLogic;

    void Awake()
    {
        // tInSeconds is read once here, so it must be set before Awake runs.
        Invoke("closeMeAfterDelay", tInSeconds);
        MainGameLogic = GameObject.Find("MainGameLogic").GetComponent<MainGameLogic>();
    }

    void Update() {
        MainGameLogic.popupIsOpen = true;
    }

    void closeMeAfterDelay() {
        MainGameLogic.popupIsOpen = false;
        Destroy(gameObject);
    }
}
