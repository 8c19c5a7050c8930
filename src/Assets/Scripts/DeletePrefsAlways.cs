using UnityEngine;

//Delete the player prefs always
public class DeletePrefsAlways : MonoBehaviour
{
	void Awake ()
    {
        // Clears every saved preference, then removes this object.
        PlayerPrefs.DeleteAll();
        Destroy(gameObject);
	}

	void Update ()
    {
		
	}
}
