/*
 * After startTime seconds, unfreezes each player spawned by GameSettings.Spawn and zeroes its
 * Rigidbody2D velocity.
 */
using UnityEngine;

public class RoundStart : MonoBehaviour {
    public static GameObject onePlayer;
    public static GameObject twoPlayer;
    /// <summary>
    /// Latches after the release so later frames return at once.
    /// </summary>
    bool set;
    public float startTime = 1;
    void Update()
    {
        if (set)
        {
            return;
        }
        startTime -= Time.deltaTime;
        if (startTime <= 0)
        {
            if (onePlayer)
            {
                onePlayer.GetComponent<PlayerStates>().frozen = false;
                onePlayer.GetComponent<Rigidbody2D>().velocity = Vector3.zero;
            }
            if (twoPlayer)
            {
                twoPlayer.GetComponent<PlayerStates>().frozen = false;
                twoPlayer.GetComponent<Rigidbody2D>().velocity = Vector3.zero;
            }

            set = true;
        }
    }
}
