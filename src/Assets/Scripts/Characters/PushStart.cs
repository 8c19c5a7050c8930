/*
 * When the start button is held, plays a sound, has the displayer store the chosen characters, and
 * fades to newScene, once only.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class PushStart : MonoBehaviour
{
    public string start;
    public CharDisplayer displayer;
    public string newScene;

    bool pushed;

	// Use this for initialization
	void Start ()
    {
	
	}
	
	// Update is called once per frame
	void Update ()
    {
        if (pushed)
        {
            return;
        }

        if (Input.GetButton(start))
        {
            // pushed is set first so the scene change starts only once.
            pushed = true;
            GetComponent<AudioSource>().clip = SoundTable.GetClip("Start");
            GetComponent<AudioSource>().Play();
            displayer.finalizeChars();
            Transitions.ChangeScene(newScene, Transitions.transitionType.fade);
        }
    }
}
