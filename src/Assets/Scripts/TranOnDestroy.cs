using UnityEngine;

//Used by the transitions script - Calls to change scene
public class TranOnDestroy : MonoBehaviour
{
    public string nextScene;
    
    void OnDestroy()
    {
        // Runs on any destruction; ignored if a transition is already running.
        Transitions.ChangeScene(nextScene,
            Transitions.transitionType.fade);
    }
}
