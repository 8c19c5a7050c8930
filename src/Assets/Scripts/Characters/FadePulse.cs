/*
 * Pulses an Image's alpha between alphaMin and alphaMax, rising at inSpeed and falling at outSpeed
 * per second. The choice between game time and real time is set by useTrueTime. subStart and
 * switchFade are virtual hooks for subclasses.
 */
using UnityEngine;
using UnityEngine.UI;

public class FadePulse : MonoBehaviour {
    bool fadeIn = true;

    public float alphaMin;
    public float alphaMax = 0.5f;
    public float inSpeed;
    public float outSpeed;

    public bool useTrueTime;
    float lastTimeMark;

    Color myColor; 

	// Use this for initialization
	void Start ()
    {
        // Marked now so the first real-time delta is small.
        lastTimeMark = Time.realtimeSinceStartup;

        myColor = gameObject.GetComponent<Image>().color;
        // Out-of-range alpha is clamped and sets the starting direction; in-range alpha starts
        // fading in.
        if(myColor.a > alphaMax)
        {
            myColor.a = alphaMax;
            fadeIn = false;
        }
        else if(myColor.a < alphaMin)
        {
            myColor.a = alphaMin;
            fadeIn = true;
        }

        subStart();
	}

    public virtual void subStart()
    {

    }
	
	// Update is called once per frame
	void Update ()
    {
        float deltaTime = Time.deltaTime;
        if (useTrueTime == true)
        {
            // Real time keeps the pulse going when timeScale is zero.
            deltaTime = Time.realtimeSinceStartup - lastTimeMark;
        }
        lastTimeMark = Time.realtimeSinceStartup;

        if (fadeIn)
        {
            // With inSpeed 1, alpha 0.4, max 0.5 and a 0.2 s frame, alpha reaches 0.6, is clamped
            // to 0.5 and the direction flips.
            myColor.a += inSpeed * deltaTime;
            if (myColor.a >= alphaMax)
            {
                myColor.a = alphaMax;
                switchFade();
            }
            gameObject.GetComponent<Image>().color = myColor;
        }
        else
        {
            myColor.a -= outSpeed * deltaTime;
            if(myColor.a <= alphaMin)
            {
                myColor.a = alphaMin;
                switchFade();
            }
            gameObject.GetComponent<Image>().color = myColor;
        }
    }

    public virtual void switchFade()
    {
        fadeIn = !fadeIn;
    }
}
