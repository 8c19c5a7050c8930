using UnityEngine;

public class MatchStarter : MonoBehaviour
{

    //These things are to set the SPAWN point of each player. In the prefab. These positions will move to somewhere that is NOT the spawn position, once the match begins.

    //These are transform positions to fill out the Spawns.
    public Transform One_spawn;
    public Transform Two_spawn;

    //These are the BAR_MODIFIERS for the red and black bars.
    public Bar_Modifier One_hp;
    public Bar_Modifier Two_hp;
    public Bar_Modifier One_bouncehp;
    public Bar_Modifier Two_bouncehp;

    public WinCounter One_winCount;
    public WinCounter Two_winCount;

    /// <summary>
    /// Every GameSettings field used by Spawn must be filled in before the call.
    /// </summary>
    void Awake()
    {
        // Player prefabs are not set here; Spawn uses what GameSettings already holds and skips an
        // empty slot.
        GameSettings.One_spawn = One_spawn.position;
        GameSettings.Two_spawn = Two_spawn.position;

        GameSettings.One_hp = One_hp;
        GameSettings.Two_hp = Two_hp;
        GameSettings.One_bouncehp = One_bouncehp;
        GameSettings.Two_bouncehp = Two_bouncehp;

        GameSettings.One_rotate = One_spawn.rotation;
        GameSettings.Two_rotate = Two_spawn.rotation;

        // IDs are set before Spawn hands the counters to the players.
        One_winCount.playerID = 1;
        Two_winCount.playerID = 2;


        GameSettings.One_winCount = One_winCount;
        GameSettings.Two_winCount = Two_winCount;


        //This is the Function responsible with spawning the 2 opponents
        GameSettings.Spawn();

        //The spawn zones should be turned off by default. this disables them conveniently via code instead of accidentally on a prefab.
        One_spawn.gameObject.SetActive(false);
        Two_spawn.gameObject.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {

    }
}
