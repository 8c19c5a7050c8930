using UnityEngine;

//Stores the transition prefabs on awake - Set once per scene
public class TransitionsSetter : MonoBehaviour
{
    public GameObject fadeOut;
    public GameObject fadeIn;

	// Use this for initialization
	void Awake ()
    {
        // Overwrites the statics each scene; the last Awake to run wins.
        Transitions.fadeIn = fadeIn;
        Transitions.fadeOut = fadeOut;
	}
}
