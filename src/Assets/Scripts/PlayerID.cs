using UnityEngine;

//Stores the team and number of any given player
public class PlayerID : MonoBehaviour
{
    /// <summary>
    /// Number selects inputs and win counts; Team selects hits, colors and combo counters.
    /// </summary>
    public int Number; //The player number
    public int Team; //The player team
}
