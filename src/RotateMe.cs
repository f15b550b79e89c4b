using UnityEngine;

public class RotateMe : MonoBehaviour
{
    public float rotationSpeed;
    public bool running = true;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (running)
        {
            // Adds rotationSpeed degrees around local z every frame, so the speed depends on frame
            // rate.
            gameObject.transform.Rotate(0, 0, rotationSpeed, Space.Self);
        }
    }

    public void run(bool isrunning)
    {
        running = isrunning;
    }
    
    public void rotateTo(float deg)
    {
        // End Angle
        Vector3 newAngle = transform.rotation.eulerAngles;
        // Keeps the current x and y Euler angles and replaces only z.
        newAngle.z = deg;
        gameObject.transform.rotation = Quaternion.Euler(newAngle);
        
    }

}
