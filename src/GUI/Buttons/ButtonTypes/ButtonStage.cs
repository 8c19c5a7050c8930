/*
 * Scene button that also previews its stage: while a cursor enters or stays, toSet shows the
 * toDisplay sprite, and when a cursor exits toSet is hidden. Pushing still loads newScene through
 * ButtonScene.
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonStage : ButtonScene
{
    public Sprite toDisplay;
    public Image toSet;

    public override void OnTriggerEnter2D(Collider2D other)
    {
        base.OnTriggerEnter2D(other);
        if (other.GetComponent<CustomCursor>() && toSet)
        {
            toSet.sprite = toDisplay;
            toSet.enabled = true;
        }
    }
    public override void OnTriggerStay2D(Collider2D other)
    {
        base.OnTriggerStay2D(other);
        if (other.GetComponent<CustomCursor>() && toSet)
        {
            toSet.sprite = toDisplay;
            toSet.enabled = true;
        }
    }

    public override void OnTriggerExit2D(Collider2D other)
    {
        base.OnTriggerExit2D(other);
        if (other.GetComponent<CustomCursor>() && toSet)
        {
            toSet.enabled = false;
        }
    }
}
