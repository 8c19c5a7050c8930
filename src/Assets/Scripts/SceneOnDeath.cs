using UnityEngine;
using UnityEngine.SceneManagement;

public class SceneOnDeath : MonoBehaviour
{

    public string nextScene;

    // Wrap onto the next scene when destroying the gameobject
    void OnDestroy()
    {
        // The literal "Quit" exits the application instead of loading a scene.
        if (nextScene == "Quit") {
            Application.Quit();
            return;
        }

        SceneManager.LoadScene(nextScene);
    }
}
