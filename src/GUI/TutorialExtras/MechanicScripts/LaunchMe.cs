/*
 * The first frame its Launchable is found unlaunched, launches it once along direction with
 * bounces; done then skips all later checks.
 */
using UnityEngine;

public class LaunchMe : MonoBehaviour {
    public Vector2 direction;
    public int bounces;
    bool done;
	
	// Update is called once per frame
	void Update () {
        if(done) return;
        if(GetComponent<Launchable>().Launched() == false)
        {
            done = true;
            GetComponent<Launchable>().Launch(direction, bounces);
        }
    }
}
