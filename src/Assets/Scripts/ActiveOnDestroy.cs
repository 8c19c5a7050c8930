using UnityEngine;

//Activates the given object when this object is destroyed
public class ActiveOnDestroy : MonoBehaviour
{
    public GameObject toActivate;
    
    void OnDestroy()
    {
        // Also skips a target that has already been destroyed.
        if (!toActivate)
            return;
        toActivate.SetActive(true);
    }
}
