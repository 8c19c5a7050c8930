using System.Collections.Generic;
using UnityEngine;

//Updates the picture representing the win tokens
public class WinCounter : MonoBehaviour
{
    public int playerID;
    public List<GameObject> winTokens;

	void Start ()
    {
        countUpdate();
    }

    //Simply updates the pictures based on which player is won
    public void countUpdate()
    {
        int cur = RoundCounter.WinsOne;
        //Player two reads the second count
        if (playerID == 2)
            cur = RoundCounter.WinsTwo;
        // Tokens below the win count are shown and the rest hidden; 2 wins of 3 shows the first
        // two.
        int i = winTokens.Count;
        for (; i > cur; --i)
        {
            winTokens[i - 1].SetActive(false);
        }
        for (; i > 0; --i)
        {
            winTokens[i - 1].SetActive(true);
        }
    }
}
