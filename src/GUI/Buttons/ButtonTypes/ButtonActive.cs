/*
 * Push sets toSet active or inactive according to active. FixedUpdate arms a deselect each step,
 * and OnTriggerStay2D cancels it while a cursor overlaps, so the highlight drops when contact
 * ends.
 */
using UnityEngine;

public class ButtonActive : Button {
    public GameObject toSet;

    public bool active = true;

    public override void FixedUpdate()
    {
        base.FixedUpdate();
        toDeselect = true;

    }

    public override void OnTriggerStay2D(Collider2D other)
    {
        base.OnTriggerStay2D(other);
        if (other.GetComponent<CustomCursor>())
        {
            toDeselect = false;
        }
    }

    public override void Push(int player)
    {
        base.Push(player);
        toSet.SetActive(active);
    }
}
