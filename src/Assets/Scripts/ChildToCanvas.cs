using UnityEngine;

//Used by the transitions script to spawn a fade object as
//a child of a canvas, fixing an error
public class ChildToCanvas : MonoBehaviour
{
	// Use this for initialization
	void Awake ()
    {
        // Needs an object tagged "Canvas".
        GetComponent<RectTransform>().SetParent(GameObject.FindGameObjectWithTag("Canvas").transform);
        // Zero offsets put the rect's edges exactly on its anchors.
        GetComponent<RectTransform>().offsetMax = Vector2.zero;
        GetComponent<RectTransform>().offsetMin = Vector2.zero;
    }
}
