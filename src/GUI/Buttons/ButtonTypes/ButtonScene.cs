/*
 * Push fades to the scene named newScene, whatever player pushed.
 */
using UnityEngine;

public class ButtonScene : Button {
    public string newScene;

    public override void Push(int player)
    {
        Transitions.ChangeScene(newScene, Transitions.transitionType.fade);
    }
}
