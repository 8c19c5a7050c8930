using UnityEngine;

/// <summary>
/// Static flags let other scripts request end-of-round banners; this instance shows them in Update.
/// </summary>
public class RoundEnd : MonoBehaviour {
    
    public static bool toStopTimer;
    public static bool toDown;
    public static bool toTime;
    public static bool toFinish;
    public static GameObject winDisWinner = null;

    public WinnerDisplay winDisplay;

	public GameObject DOWN;
	public GameObject TIME;
	public GameObject FINISH;

    public GameTimer timer;

    public Pause pause_;
    public GameObject PauseScreen_;

    public void Time(int winner)
    {
        toTime = true;
        GameObject[] players = GameObject.FindGameObjectsWithTag("Player");
        if(winner == 0)
        {
            // A draw (0) is resolved as a win for team 1.
            winner = 1;
        }
        for (int i = 0; i < players.Length; i++)
        {
            // Every Player-tagged object must have PlayerID and PlayerStates.
            if(players[i].GetComponent<PlayerID>().Team == winner)
            {
                players[i].GetComponent<PlayerStates>().Victory();
            } else
            {
                players[i].GetComponent<PlayerStates>().Defeat();
            }
        }
    }

	public static void EndRound(){
        toStopTimer = true;
        // A round that ended on time shows TIME, not DOWN.
        if (!toTime)
        {
            toDown = true;
        }
        // RoundCounter.Round advances on every call.
        RoundCounter.Round++;
	}
    
    public static void EndGame(GameObject winner)
    {
        // Clears the time flag so FINISH does not appear together with TIME.
        toTime = false;
        toStopTimer = true;
        toFinish = true;
        winDisWinner = winner; 
    }

    // Use this for initialization
    void Start () {
	}
	
	// Update is called once per frame
	void Update ()
    {
        if (toStopTimer)
        {
            //pause the stopwatch
            timer.Stop();
            toStopTimer = false;
        }

        // Pausing is switched off once any end banner shows.
        if (toDown || toTime || toFinish)
        {
            //disable pause script
            pause_.enabled = false;
            //diable pause storage thing
            PauseScreen_.SetActive(false);
            //SetUp the Draw/Down Stuff
            if (toDown)
            {
                //activate Draw/Down prefab
                DOWN.SetActive(true);
                //disable this conditional
                toDown = false;
            }
            //SetUp the Win Stuff
            if (toTime)
            {
                //activate Win/Time/WhateverItIsClown
                TIME.SetActive(true);
                //disable that conditional so it doesn't play forever
                toTime = false;
            }
            //set up Win/Lose
            if (toFinish)
            {
                // Start runs on a later frame, so the winner is set before WinnerDisplay reads it.
                FINISH.SetActive(true);
                toFinish = false;
                winDisplay.winner = winDisWinner;
            }
        }
    }
}
