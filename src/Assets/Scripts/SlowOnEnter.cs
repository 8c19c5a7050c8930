using UnityEngine;

public class SlowOnEnter : MonoBehaviour {

    /// <summary>
    /// When set, only colliders that also carry SlowOnEnter count.
    /// </summary>
    public bool onlyOthers;
    public float slowDivision = 2;

    private void OnTriggerEnter2D(Collider2D other) {
        // Slow down by faster may speed player or ball, but very unlikely to use it this way
        if (!onlyOthers || other.GetComponent<SlowOnEnter>()) {
            // Exit multiplies by the same factor, so 10 becomes 5 and then 10 again. slowDivision
            // must not be zero.
            GetComponent<Rigidbody2D>().velocity /= slowDivision;
        }
    }

    private void OnTriggerExit2D(Collider2D other) {
        // Slow down by faster may speed player or ball, but very unlikely to use it this way
        if (!onlyOthers || other.GetComponent<SlowOnEnter>()) {
            GetComponent<Rigidbody2D>().velocity *= slowDivision;
        }
    }
}
