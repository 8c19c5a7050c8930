using UnityEngine;
using UnityEngine.SceneManagement;

//This script is used to destroy the provided game object if you are
///at the given scene
public class DestroyOnScene : MonoBehaviour
{
    public string deathScene;   //Scene to check against
    public bool notThisScene;   //Set to true, so that it will only live while current scene
	
    //Resolves "Current" to the active scene name
	void Start ()
    {
        // "Current" is resolved once in Start, to the scene active at that moment.
        if (deathScene == "Current")
        {
            deathScene = SceneManager.GetActiveScene().name;
        }
	}
	
	//Handles checking against the current scene
	//Destroys the given gameobject when true
	void Update ()
    {
		// With notThisScene, this object dies as soon as any other scene is active.
		if (notThisScene)
        {
            if (SceneManager.GetActiveScene().name != deathScene)
                Destroy(gameObject);
        }
        else if (SceneManager.GetActiveScene().name == deathScene)
            Destroy(gameObject);
	}
}
