/*
 * Slow-motion pan-and-zoom for the camera. Static PanZoom calls from anywhere set the time scale
 * and physics step and queue a target. This camera's Update then moves to the target, sets the
 * orthographic size to the pause zoom and zooms out linearly in real time. Once the pause time
 * passes, it restores time scale, physics step, position and size. The statics are the state
 * shared between the callers and the camera.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Zoom : MonoBehaviour
{
    float startZoom;
    Vector3 startPos;
    Camera myCam;
    float timer;

    /// <summary>
    /// Overwritten in Start with the project's physics step, which is put back after a slowdown.
    /// </summary>
    static float startPhysicsSpeed = 0.02f;
    static bool toPanZoom;
    static Vector3 toPanZoomVec;
    /// <summary>
    /// 0 keeps the caller's pause values; each level up to 3 replaces pause time, then zoom, then
    /// out rate with this camera's inspector values.
    /// </summary>
    static int toGetVals;

    static float curPanPauseTime;
    static float curPanPauseZoom;
    static float curPanPauseOutRate;

    public float panPauseZoom = 3;
    public float panPauseTime = 0.3f;
    public float panPauseOutRate = 0.3f;
    float TimeBookmark;

    // Use this for initialization
    void Start ()
	{
	    myCam = GetComponent<Camera>();
        startZoom = myCam.orthographicSize;
        startPos = transform.position;
        startPhysicsSpeed = Time.fixedDeltaTime;
    }
	
	void Update ()
    {
	    if(toPanZoom)
        {
            // The two-argument overloads set 3, so all three values come from the inspector.
            if(toGetVals > 0)
            {
                curPanPauseTime = panPauseTime;
                if(toGetVals > 1)
                {
                    curPanPauseZoom = panPauseZoom;
                    if(toGetVals > 2)
                    {
                        curPanPauseOutRate = panPauseOutRate;
                    }
                }
            }
            

            myPanZoom(toPanZoomVec);
        }

        // Elapsed time is measured in real time, because game time is slowed.
        if(Time.timeScale != 1)
        {
            float elapsedTime = Time.realtimeSinceStartup - TimeBookmark;

            if (elapsedTime >= curPanPauseTime)
            {
                Time.timeScale = 1;
                Time.fixedDeltaTime = startPhysicsSpeed;
                TimeBookmark = float.MaxValue;
                transform.position = startPos;
                myCam.orthographicSize = startZoom;
            }
            else
            {
                // A pause zoom of 3 and an out rate of 0.3 give size 3.06 after 0.2 real seconds.
                myCam.orthographicSize = curPanPauseZoom + curPanPauseOutRate * elapsedTime;
            }
        }
	}

    public static void PanZoom(Vector3 pos)
    {
        PanZoom(0, pos, 0, 0, 0);
        toGetVals = 3;
    }

    public static void PanZoom(float scale, Vector3 pos)
    {
        PanZoom(scale, pos, 0, 0, 0);
        toGetVals = 3;
    }

    public static void PanZoom(Vector3 pos, float pauseTime, float pauseZoom, float outRate)
    {
        PanZoom(0, pos, pauseTime, pauseZoom, outRate);
    }

    public static void PanZoom(float scale, Vector3 pos, float pauseTime, float pauseZoom, float outRate)
    {
        curPanPauseTime = pauseTime;
        curPanPauseZoom = pauseZoom;
        curPanPauseOutRate = outRate;

        Time.timeScale = scale;
        // The physics step shrinks with the time scale, so physics keeps the same real-time rate
        // in slow motion.
        Time.fixedDeltaTime = scale * startPhysicsSpeed;
        toPanZoomVec = pos;
        toPanZoom = true;
        toGetVals = 0;
    }

    void myPanZoom(Vector3 pos)
    {
        pos.z = startPos.z;
        toPanZoom = false;
        TimeBookmark = Time.realtimeSinceStartup;

        transform.position = pos;
        myCam.orthographicSize = curPanPauseZoom;
    }
}
