/*
 * Base attack input. Each frame it reads the button or trigger axis named by the PlayerID number
 * plus inputNoID and counts held time in charge. It calls PushDown on press, and calls Initiate on
 * press or on release depending on onPress. Subclasses override these hooks and Interrupt, Landed
 * and Blocked.
 */
using UnityEngine;

public class AttackParent : MonoBehaviour
{
    public string inputNoID;
    string input;
    protected float charge = 0;
    float oldAxis = 0;
    /// <summary>
    /// A trigger counts as pressed at 0.25 or more.
    /// </summary>
    float axisOffset = 0.25f;

    //this changes for the left/right triggers
    int stupidUnityTriggerCode = 1;

    public bool onPress;

	// Use this for initialization
	public virtual void Start ()
    {
        input = GetComponent<PlayerID>().Number.ToString() + inputNoID;

        if (inputNoID == "_opRight")
        {
            // This input is negated so that pulling it reads as positive.
            stupidUnityTriggerCode = -1;
        }
    }

    public void ClearAxis()
    {
        // With oldAxis at 0, a trigger that is still held registers as a new press on the next
        // frame.
        oldAxis = 0;
    }

    // Update is called once per frame
    public virtual void Update ()
    {
        float axis = 0;
        if (Input.GetJoystickNames().Length != 0)
        {
            axis = Input.GetAxis(input) * stupidUnityTriggerCode;
        }

        // A press is a button-down or the axis crossing the threshold since last frame, such as
        // 0.1 followed by 0.3.
        if (Input.GetButtonDown(input)
            || (axis >= axisOffset && oldAxis < axisOffset)
            )
        {
            charge = 0;
            PushDown();
            if (onPress)
            {
                Initiate();
            }
        }

        if (Input.GetButton(input) || axis >= axisOffset)
        {
            charge += Time.deltaTime;
        }

        if (Input.GetButtonUp(input)
            || (axis < axisOffset && oldAxis >= axisOffset)
            )
        {
            // Initiate runs before charge is zeroed, so subclasses still see the held time.
            if (onPress == false)
            {
                Initiate();
            }
            charge = 0;
        }

        oldAxis = axis;
    }

    public virtual void PushDown() { }
    public virtual void Initiate() { }
    public virtual void Interrupt()
    {
        charge = 0;
    }
    public virtual void Landed() { }
    public virtual void Blocked() { }
}
