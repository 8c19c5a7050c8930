using UnityEngine;

//This code is used to destroy another object when this
//object is created, for use with win screens.
public class DestroyOnActive : MonoBehaviour
{
    public GameObject toDestroy;        //Game object to destroy
    public string toFind = "NULL";      //Or string find to destroy

	// Use this for initialization
	void Start ()
    {
        // Runs in Start, so a target found by name must already exist.
        if (toFind != "NULL")
            toDestroy = GameObject.Find(toFind);
        if (toDestroy)
            Destroy(toDestroy);
	}
}
