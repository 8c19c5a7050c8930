using UnityEngine;

// Attach this script to anything that will move before game start
public class StartVelocity : MonoBehaviour {

    public Vector2 velocity;
    public bool useUI;

    void Start () {
        if(useUI) {
            // Velocity is then in screen widths: 0.5 on an 800-pixel screen becomes 400.
            velocity *= Screen.width;
        }
        GetComponent<Rigidbody2D>().velocity = velocity;
    }
}
