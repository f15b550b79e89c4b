/*
 * Slides this object horizontally with iTween: pop moves it in from x 13 to x 6 over half a
 * second, popOut sends it back from 6 to 13 only while it sits left of x 10, and stopAnimation
 * halts any running tween.
 */
using UnityEngine;
using DG.Tweening;

public class PopKarriere : MonoBehaviour {

    //set on the active gameobject
    public void stopAnimation()
    {
        iTween.Stop(gameObject);
    }

    public void pop()
    {


        gameObject.transform.position = new Vector3(6, transform.position.y, transform.position.z);
        iTween.MoveFrom(gameObject,new Vector3(13, transform.position.y, transform.position.z), 0.5f);

    }



    public void popOut()
    {
        if (gameObject.transform.position.x < 10)
        {
            gameObject.transform.position = new Vector3(6, transform.position.y, transform.position.z);
            iTween.MoveTo(gameObject,new Vector3(13, transform.position.y, transform.position.z), 0.5f);
        }

    }
}
