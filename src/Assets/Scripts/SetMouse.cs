/*
 * Shows or hides the system cursor on awake, following toSet.
 */
using UnityEngine;

public class SetMouse : MonoBehaviour
{

    public bool toSet;

    void Awake() {
        Cursor.visible = toSet;
    }
}
