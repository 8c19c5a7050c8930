using UnityEngine;

public class ShrinkGrow : MonoBehaviour {

    public float rate = 0.0005f;               // The rate at which the object should grow
    public float offset = 0.01f;                // The +/- offset from the startScale of the ball
    Vector3 startScale;
    bool toGrow;

    // Use this for initialization
    void Start () {
        startScale = transform.localScale;
	}
	
	// Update is called once per frame
	void FixedUpdate () {
        Vector3 velocity = transform.localScale;

        // No velocity should happen for only the x scale
        if(transform.localScale.x < startScale.x - offset) {
            toGrow = true;
        }
        else if (transform.localScale.x > startScale.x + offset) {
            toGrow = false;
        }

        // toGrow starts false, so the object shrinks first. z never changes.
        if(!toGrow) {
            velocity.x -= rate;
            velocity.y -= rate;
        }
        else {
            velocity.x += rate;
            velocity.y += rate;
        }

        transform.localScale = velocity;
    }
}
