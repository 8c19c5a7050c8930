using UnityEngine;
using UnityEngine.SceneManagement;

//Loads the next scene over time - Used by the transitions script
public class SceneOnTime : MonoBehaviour
{
    public string nextScene;    //Scene to load
    public float time = 1f;     //Amount of time to wait

	// Update is called once per frame
	void Update ()
    {
        if (time > 0f)
        {
            time -= Time.deltaTime;
            if (time <= 0f)
            {
                SceneManager.LoadScene(nextScene);
            }
        }
	}
}
