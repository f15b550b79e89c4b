/*
 * Each frame, moves this object to follow another object's position on the chosen axes, with an
 * offset and a factor per axis. Y is also scaled by the followed object's x scale. Axes that are
 * not followed keep this object's own coordinate.
 */
using UnityEngine;

public class LockXYToGO: MonoBehaviour
{
    public GameObject FollowThisGO;

    [Header("X")]
    public bool followX;
    public float factorX = 1;
    public float offsetX;

    [Header("Y")]
    public bool followY;
    public float factorY = 1;
    public float factorYbyGOScale = 1;
    public float offsetY;

    [Header("Z")]
    public bool followZ;
    public float factorZ = 1;
    public float offsetZ;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        Vector3 newPos =  FollowThisGO.transform.position;
        // Only the x component of the followed object's scale is used, and only for the Y axis.
        float currentScale = FollowThisGO.transform.localScale.x; 

        float myX = ((newPos.x + offsetX) * factorX);
        // The offset is added before the factors are applied. Example: target y 2, offsetY 1,
        // factorY 1, scale 0.5 and factorYbyGOScale 2 give (2+1)*1*(0.5*2) = 3.
        float myY = ((newPos.y + offsetY) * factorY) * (currentScale * factorYbyGOScale);
        float myZ = (newPos.z + offsetZ) * factorZ;

        if (!followX) {
            myX = gameObject.transform.position.x;
        }

        if (!followY) {
            myY = gameObject.transform.position.y;
        }

        if (!followZ) {
            myZ = gameObject.transform.position.z;  
        }

        gameObject.transform.position = new Vector3(myX, myY, myZ);
        
    }

}
