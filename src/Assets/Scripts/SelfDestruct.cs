/*
 * Drains both health bars once, when this player's own self-destruct button is pressed.
 */
using UnityEngine;

public class SelfDestruct : MonoBehaviour
{
    private bool set;
    private string DestructInput = "_SelfDestruct";

    void Start ()
    {
        // Builds a per-player input name: for example, Number 2 gives "2_SelfDestruct".
        DestructInput = GetComponent<PlayerID>().Number.ToString() + DestructInput;
    }

    void Update ()
    {
        if (set)
            return;
        if (Input.GetButton(DestructInput))
        {
            set = true;
            GetComponent<HealthManager>().Hurt(9999f);
            GetComponent<HealthManager>().BounceHurt(9999f);
        }
	}
}
