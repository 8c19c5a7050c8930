/*
 * Menu Button that toggles the assigned Pause whichever player pushes it.
 */
using UnityEngine;

public class ButtonUnpause : Button
{
    public Pause pause_;


    public override void Push(int player)
    {
        pause_.Push();
    }
}
