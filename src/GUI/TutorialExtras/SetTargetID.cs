/*
 * Gives this object the player number and team opposite tutorialPlayer: 1 becomes 2, and any other
 * value becomes 1.
 */
using UnityEngine;

public class SetTargetID : MonoBehaviour {
	void Awake()
    {
        int set = GameSettings.tutorialPlayer;
        if (set == 1)
        {
            set = 2;
        } else
        {
            set = 1;
        }
        GetComponent<PlayerID>().Number = set;
        GetComponent<PlayerID>().Team = set;
    }
}
