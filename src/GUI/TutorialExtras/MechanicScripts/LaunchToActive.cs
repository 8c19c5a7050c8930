/*
 * Each frame after the Launchable is launched with at least bounceMin bounces, activates
 * toActivate; a null target is skipped.
 */
using UnityEngine;

public class LaunchToActive : MonoBehaviour {
    public int bounceMin;
    Launchable launchStats;
    public GameObject toActivate;
	void Start () {
        launchStats = GetComponent<Launchable>();
	}
	
	void Update () {
	    if(launchStats.Launched() && launchStats.GetCurBounces() >= bounceMin && toActivate)
        {
            toActivate.SetActive(true);
        }
	}
}
