/*
 * Static hand-off store for match setup. Scene starters fill the per-player slots and then call
 * Spawn, which builds each player from its slot and links the two instances as each other's
 * target. Clear resets spawn, rotation, prefab and hp slots, but not the bounce bars or win
 * counters.
 */
using UnityEngine;

public class GameSettings : MonoBehaviour
{

    //these positions are the same thing. this is the CENTER position.
    public static float One_zHeight = 0;
    public static float Two_zHeight = 0;
    public static Vector2 One_spawn = Vector2.zero;
    public static Vector2 Two_spawn = Vector2.zero;
    public static Quaternion One_rotate;
    public static Quaternion Two_rotate;

    //These prefabs are the same thing. these are the player prefabs.
    public static GameObject One_player = null;
    public static GameObject Two_player = null;

    public static Bar_Modifier One_hp = null;
    public static Bar_Modifier Two_hp = null;
    public static Bar_Modifier One_bouncehp = null;
    public static Bar_Modifier Two_bouncehp = null;

    public static WinCounter One_winCount = null;
    public static WinCounter Two_winCount = null;

    public static int tutorialPlayer = 1;

    public static void Spawn()
    {
        // Each player gets a fixed number and team equal to its slot, 1 or 2.
        GameObject a = create(One_player, One_spawn, One_rotate, One_hp, One_bouncehp, One_zHeight, One_winCount, 1, 1);
        GameObject b = create(Two_player, Two_spawn, Two_rotate, Two_hp, Two_bouncehp, Two_zHeight, Two_winCount, 2, 2);
        // The two are linked only when both were created; either is null when its prefab slot is
        // empty. RoundStart receives both either way.
        if (a && b)
        {
            a.GetComponent<TargetObject>().target = b;
            b.GetComponent<TargetObject>().target = a;
        }
        RoundStart.onePlayer = a;
        RoundStart.twoPlayer = b;
    }

    public static void Clear()
    {
        One_zHeight = 0;
        Two_zHeight = 0;
        One_spawn = Vector2.zero;
        Two_spawn = Vector2.zero;
        One_rotate = Quaternion.Euler(0, 0, 0);
        Two_rotate = Quaternion.Euler(0, 0, 0);

        One_player = null;
        Two_player = null;

        One_hp = null;
        Two_hp = null;
    }

    /// <summary>
    /// Writes position, rotation and component references onto the passed object itself before
    /// cloning, so that object keeps these values and the returned instance copies them.
    /// </summary>
    static GameObject create(GameObject player, Vector2 spawn, Quaternion rotation, Bar_Modifier hp, Bar_Modifier bouncehp, float z, WinCounter winCount, int number, int team)
    {
        if (!player)
        {
            return null;
        }

        // Both bars get SetValues with the prefab's totalHP twice, and only when both bars exist.
        if (hp && bouncehp)
        {
            float val = player.GetComponent<HealthManager>().totalHP;
            hp.SetValues(val, val);
            bouncehp.SetValues(val, val);
        }

        Vector3 pos = spawn;
        pos.z = z;
        player.transform.position = pos;
        player.transform.rotation = rotation;

        player.GetComponent<HealthManager>().healthbar = hp;
        player.GetComponent<HealthManager>().bounceHealthbar = bouncehp;
        player.GetComponent<PlayerID>().Number = number;
        player.GetComponent<PlayerID>().Team = team;
        player.GetComponent<PlayerStates>().winCount = winCount;

        return Instantiate(player);
    }
}
