using UnityEngine;

//Spins the attached object - only until you tell it to stop
public class SpinOut : MonoBehaviour
{
    public bool active;             //If it is spinning or not
    public float spinSpeed = 40f;

	void Update ()
    {
		if (!active)
            return;
        // Turns about Z at spinSpeed degrees per second.
        transform.Rotate(Vector3.forward * Time.deltaTime * spinSpeed);
	}
}
