/*
 * Makes an orthographic camera pulse around the size it had at Start: it shrinks by rate per
 * second until below startSize minus offset, then grows until above startSize plus offset.
 */
using UnityEngine;

public class Camera_ShinkGrow : MonoBehaviour
{
    float startSize;
    /// <summary>
    /// Starts false, so the first frames shrink the camera.
    /// </summary>
    bool toGrow = false;
    public float rate = 0.0005f;
    public float offset = 0.01f;
    Camera myCam;
    void Start()
    {
        myCam = GetComponent<Camera>();
        startSize = myCam.orthographicSize;
    }
    void Update()
    {
        float myValue = myCam.orthographicSize;
        if (myValue < startSize - offset)
        {
            toGrow = true;
        }
        else if (myValue > startSize + offset)
        {
            toGrow = false;
        }

        if (toGrow)
        {
            myValue += rate * Time.deltaTime;
        }
        else
        {
            myValue -= rate * Time.deltaTime;
        }
        myCam.orthographicSize = myValue;
    }
}
