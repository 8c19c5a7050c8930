using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// All shake state is static and shared by every instance.
/// </summary>
public class ScreenShake : MonoBehaviour
{
    public static int screenBaseWidth = 1024;

    class Shake
    {
        public float force;
        public float time;
    }
    static List<Shake> shakeList = new List<Shake>();
    static float shakeTotalForce = 0;
    /// <summary>
    /// Nothing shown changes this, so each Awake, such as on a new scene, stops all shaking.
    /// </summary>
    static bool clearOnWake = true;
    Vector3 startPosition;

    void Awake()
    {
        if (clearOnWake)
        {
            SetShake(0);
        }
    }

    /// <summary>
    /// Start a shake that will last for 'time' seconds with 'force' magnitude
    /// </summary>
    /// <param name="force"></param>
    /// <param name="time"></param>
    public static void AddShake(float force, float time)
    {
        Shake shk = new Shake();
        shk.force = force;
        shk.time = time;

        shakeList.Add(shk);
        // The total always holds the timed forces plus any permanent force. Each timed force is
        // subtracted again when its time runs out.
        shakeTotalForce += force;
    }

    /// <summary>
    /// Set the total shaking force, optionally dropping all timed shakes
    /// </summary>
    /// <param name="force"></param>
    /// <param name="clearShakes"></param>
    public static void SetShake(float force, bool clearShakes = true)
    {
        // With clearShakes false the pending timed forces are still subtracted later. SetShake(0,
        // false) with a pending 2 ends at -2.
        shakeTotalForce = force;

        if (clearShakes)
        {
            shakeList.Clear();
        }
    }

    /// <summary>
    /// Permanently shake indefinitly
    /// </summary>
    /// <param name="force"></param>
    public static void permaShake(float force)
    {
        // Never expires; only SetShake removes it.
        shakeTotalForce += force;
    }

    void Start()
    {
        startPosition = transform.localPosition;
    }

    void Update()
    {
        // A zero vector would normalize to zero and skip a frame of motion, so it is nudged to x =
        // 1.
        Vector3 r = Random.insideUnitCircle;

        if (r.x == 0 && r.y == 0)
        {
            r.x = 1;
        }

        r.Normalize();
        // The offset is force times deltaTime, so force 30 at 60 fps moves 0.5 units.
        r *= shakeTotalForce * Time.deltaTime;
        r.z = 0;

        // The offset is measured from the position saved in Start, so shakes never add up to
        // drift.
        transform.localPosition = startPosition + r;

        int i = 0;

        // A shake ending this frame has already moved the camera above. The index advances only
        // when nothing is removed, because RemoveAt shifts later items down.
        while (i < shakeList.Count)
        {
            Shake shk = shakeList[i];
            float time = shk.time -= Time.deltaTime;
            if (time <= 0)
            {
                shakeTotalForce -= shakeList[i].force;
                shakeList.RemoveAt(i);
            }
            else
            {
                i++;
            }
        }
    }
}
