using UnityEngine;

//Destroys this object over time
public class DestroyOverTime : MonoBehaviour
{
    public float vanishTime_seconds = 2f; //How long before this object is destroyed.

	// Update is called once per frame
	void Update ()
    {
        // Counts scaled time, so a timeScale of zero pauses it.
        vanishTime_seconds -= Time.deltaTime; //update the vanish timer
        if (vanishTime_seconds <= 0f)
        {
            Destroy(gameObject);
        }
	}
}
