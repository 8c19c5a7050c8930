/*
 * Trigger attached to a child of a player. When another player's collider enters, this player
 * canZoom and the other isn't launched, it starts a slowdown at gameSpeed centred on this object.
 * The pause values come from the camera's inspector.
 */
using UnityEngine;

public class CloseZoom : MonoBehaviour {
    PlayerStates states;
    public float gameSpeed = 0.4f;

    void Awake()
    {
        states = transform.parent.gameObject.GetComponent<PlayerStates>();
    }

	void Update () {
		
	}
	
    void OnTriggerEnter2D(Collider2D other)
    {
        // Unity still sends trigger messages to disabled components, hence this check.
        if(enabled == false)
        {
            return;
        }

        if(states.canZoom() == false)
        {
            return;
        }

        if (other.tag == "Player" && other.gameObject != transform.parent.gameObject)
        {
            if (other.GetComponent<PlayerStates>().launched)
            {
                return;
            }
            Zoom.PanZoom(gameSpeed, transform.position);
        }
    }

    void OnTriggerExit2D(Collider2D other)
    {
        
    }


    void OnEnable()
    {
        OnDisable();
    }

    void OnDisable()
    {

    }
}
