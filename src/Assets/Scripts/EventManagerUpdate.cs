using UnityEngine;

public class EventManagerUpdate : MonoBehaviour
{
    void Start ()
    {
		
	}
	
	// Update is called once per frame
	void Update ()
    {
        // Ages events once per frame; without this component they never expire.
        EventManager.Update();
	}

    void OnLevelWasLoaded(int level)
    {
        EventManager.SceneChange();
    }
}
