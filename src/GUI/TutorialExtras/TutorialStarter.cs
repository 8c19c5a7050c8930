/*
 * Sets up a tutorial match. The player prefab goes into whichever GameSettings slot tutorialPlayer
 * names, placed at Spawn, and Target goes into the other slot at TargetSpawn. GameSettings.Spawn
 * then instantiates both.
 */
using UnityEngine;
using UnityEngine.UI;

public class TutorialStarter : MonoBehaviour
{
    public GameObject Clear;
    public Transform Spawn;
    public GameObject PlayerPrefab;
    public Transform TargetSpawn;
    public GameObject Target;
    void Awake()
    {
        // Wired before spawning, so the instance cloned from Target already carries Clear as its
        // object to activate.
        Target.GetComponent<LaunchToActive>().toActivate = Clear;
        if (GameSettings.tutorialPlayer == 1)
        {
            GameSettings.One_player = PlayerPrefab;
            GameSettings.One_spawn = Spawn.position;
            GameSettings.One_rotate = Spawn.rotation;
            GameSettings.Two_player = Target;
            GameSettings.Two_spawn = TargetSpawn.position;
            GameSettings.Two_rotate = TargetSpawn.rotation;

        }
        else
        {
            GameSettings.Two_player = PlayerPrefab;
            GameSettings.Two_spawn = Spawn.position;
            GameSettings.Two_rotate = Spawn.rotation;
            GameSettings.One_player = Target;
            GameSettings.One_spawn = TargetSpawn.position;
            GameSettings.One_rotate = TargetSpawn.rotation;

        }
        GameSettings.Spawn();
        // The spawn markers matter only for their position and rotation, so they are hidden after
        // spawning.
        Spawn.gameObject.SetActive(false);
        TargetSpawn.gameObject.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {

    }
}
