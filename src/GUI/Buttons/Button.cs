/*
 * Base menu button that highlights itself while a CustomCursor collider overlaps it. The trigger
 * callbacks set a selected or unselected state, and FixedUpdate paints the attached UI Image with
 * the matching color. Subclasses override Push for their action and can set toDeselect to clear
 * the selection on the next FixedUpdate.
 */
using UnityEngine;

public class Button : MonoBehaviour {
    private enum buttonState { unselected, selected };
    buttonState myState;
    public Color unselectedColor = Color.black;
    public Color selectedColor = Color.black;
    /// <summary>
    /// Set by subclasses; FixedUpdate consumes and resets it before choosing the color.
    /// </summary>
    protected bool toDeselect = false;
    UnityEngine.UI.Image myImage;

    public virtual void Start()
    {
        myState = buttonState.unselected;
        myImage = GetComponent<UnityEngine.UI.Image>();
    }
    public virtual void FixedUpdate()
    {

        if (toDeselect)
        {
            myState = buttonState.unselected;
            toDeselect = false;
        }
        if (myState == buttonState.selected)
        {
            myImage.color = selectedColor;
        }
        else if (myState == buttonState.unselected)
        {
            myImage.color = unselectedColor;
        }
    }

    public virtual void Push(int player)
    {
    }

    public virtual void OnTriggerStay2D(Collider2D other)
    {
        if (other.GetComponent<CustomCursor>())
        {
            myState = buttonState.selected;
        }
    }

    public virtual void OnTriggerEnter2D(Collider2D other)
    {
        if (other.GetComponent<CustomCursor>())
        {
            myState = buttonState.selected;
        }
    }

    public virtual void OnTriggerExit2D(Collider2D other)
    {
        if (other.GetComponent<CustomCursor>())
        {
            myState = buttonState.unselected;
        }
    }

    public virtual void OnDisable()
    {
        myState = buttonState.unselected;
    }
}
