using UnityEngine;

//Keeps the object given this script constant velocity
public class ConstVelocity : MonoBehaviour
{
    public float launchSpeed;
    
	// Update is called once per frame
	void Update ()
    {
        // Only speed is enforced; a zero velocity stays zero after Normalize.
        Vector2 direction = gameObject.GetComponent<Rigidbody2D>().velocity;
        direction.Normalize();
        gameObject.GetComponent<Rigidbody2D>().velocity = direction * launchSpeed;
	}
}
