/*
 * Stores the pushing player in GameSettings.tutorialPlayer, then loads the scene.
 */
using UnityEngine;

public class ButtonTutorial : ButtonScene
{
    public override void Push(int player)
    {
        GameSettings.tutorialPlayer = player;
        base.Push(player);
    }
}
