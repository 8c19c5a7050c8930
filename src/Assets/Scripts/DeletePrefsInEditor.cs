using UnityEngine;

//Delete the player prefs when running in the editor
public class DeletePrefsInEditor : MonoBehaviour
{
	void Awake ()
    {
        if (Application.isEditor)
        {
            PlayerPrefs.DeleteAll();
        }
        // Destroyed in builds too, after doing nothing there.
        Destroy(gameObject);
	}
	
	void Update ()
    {
		
	}
}
