/*
 * Character-select button: a hovering cursor tells the displayer which character that cursor's
 * player is on, and leaving clears that player's hover with null. Push freezes the pushing
 * player's cursor and selects the character for that player.
 */
using UnityEngine;

public class ButtonCharSelect : Button {
    public GameObject character;
    public CharDisplayer displayer;

    public override void Push(int player)
    {

        GameObject[] cursors = GameObject.FindGameObjectsWithTag("Cursor");
        for (int i = 0; i < cursors.Length; i++)
        {
            CustomCursor curse = cursors[i].GetComponent<CustomCursor>();
            // The GetComponent result is used without a check, so every object tagged Cursor needs
            // a CustomCursor; only the first cursor matching the player is frozen.
            if (curse.player == player)
            {
                curse.Freeze(true);
                break;
            }
        }
        // Drops the highlight on the next FixedUpdate.
        toDeselect = true;
        if (displayer)
        {
            displayer.SelectChar(character, player);
        }
    }

    public override void OnTriggerEnter2D(Collider2D other)
    {
        base.OnTriggerEnter2D(other);
        if (other.GetComponent<CustomCursor>() && displayer)
        {
            displayer.HoverChar(character, other.GetComponent<CustomCursor>().player);
        }

    }

    public override void OnTriggerStay2D(Collider2D other)
    {
        base.OnTriggerStay2D(other);
        if (other.GetComponent<CustomCursor>() && displayer)
        {
            displayer.HoverChar(character, other.GetComponent<CustomCursor>().player);
        }

    }

    public override void OnTriggerExit2D(Collider2D other)
    {
        base.OnTriggerExit2D(other);
        if (other.GetComponent<CustomCursor>() && displayer)
        {
            displayer.HoverChar(null, other.GetComponent<CustomCursor>().player);
        }
    }
}
