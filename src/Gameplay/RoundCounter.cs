/*
 * Keeps round number and wins in statics across scene loads. Only the instance that claimed the
 * static set flag resets them and reacts to level loads.
 */
using UnityEngine;

public class RoundCounter : MonoBehaviour
{
    public WinCounter toWin;
    public static int Round = 1;
    public static int WinsOne;
    public static int WinsTwo;
    public static int MaxRounds;
    public static bool set;
    bool iSet;

    void Awake()
    {
        if (set)
        {
            return;
        }
        iSet = true;
        set = true;
        Round = 1;
        WinsOne = 0;
        WinsTwo = 0;
        if (toWin)
        {
            MaxRounds = toWin.winTokens.Count;
        }
    }

    void OnDestroy()
    {
        if (iSet)
        {
            set = false;
        }
    }

    public static bool IsLastRound()
    {
        // True only when both sides are one win short, e.g. MaxRounds 3 with 2 wins each.
        return WinsOne == MaxRounds - 1 && WinsTwo == MaxRounds - 1;
    }

    void OnLevelWasLoaded(int level)
    {
        if (!iSet)
        {
            return;
        }
        // After a side reaches MaxRounds, counters restart for a new match.
        if (WinsOne == MaxRounds || WinsTwo == MaxRounds)
        {
            Round = 1;
            WinsOne = 0;
            WinsTwo = 0;
        }
    }
}
