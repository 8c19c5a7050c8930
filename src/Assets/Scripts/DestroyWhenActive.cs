using UnityEngine;

//Destroys this object when the provided object becomes active
public class DestroyWhenActive : MonoBehaviour
{
    public GameObject toTrack;  //Object to watch

	// Update is called once per frame
	void Update ()
    {
        // toTrack must be assigned; it is polled every frame.
        if (toTrack.activeInHierarchy)
            Destroy(gameObject);
    }
}
