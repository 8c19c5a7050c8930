using UnityEngine;

//This code controls the self projectors on the player
//It allows the player to rotate automatically tracking the provided target
//Or to free aim using the right hand joystick
public class TargetObject : MonoBehaviour
{
    public GameObject target;                   //What we are tracking/targeting
    public bool track = true;                   //If this player can track the player
    public float turningRate = 1f;              //How fast this player can turn
    public float turningChargeMult = 0.1f;      //How fast this player can turn while charging a sword

    private string horizontal;                  //Movement for tracking the target (self)
    private string vertical;                    //movement for tracking the target (self)
    private string trackMovH;                   //Right joystick horizontal
    private string trackMovV;                   //Right joystick vertical
    private float trackOffeset = 0.25f;         //How far away the controller must be to register as a move
    private float trackResetCounter;            //Sitting on the controller for a bit causes it to rotate
    private float trackResetTime = 0.25f;       //How long to reset to
    private PlayerStates states;                //player states link
    private bool justSet;                       //Used to set the freeaim in the state correctly
    private bool wasTrackingMove;               //Is the player still tracking?
    private Quaternion targetRotation;          //Caching
    private float oldAngle;                     //Caching
    private float turningRateCur;               //used to set the current turning rate at the start

	// Use this for initialization
	void Start ()
    {
        states = GetComponent<PlayerStates>();
        int num = GetComponent<PlayerID>().Number;
        //Set the inputs
        horizontal = num.ToString() + "_horizontal";
        vertical = num.ToString() + "_vertical";
        trackMovH = num.ToString() + "_trackMovH";
        trackMovV = num.ToString() + "_trackMovV";
    }

    // Update is called once per frame
    void Update()
    {
        // Reset every frame before the attack slowdown is applied.
        turningRateCur = turningRate;
        //Check if the controller has turned off
        bool str = Input.GetAxis(horizontal) == 0 && Input.GetAxis(vertical) == 0;
        // After free aim, tracking waits until the left stick has moved for trackResetTime.
        if (!str)
        {
            trackResetCounter -= Time.deltaTime;
            if (trackResetCounter <= 0f)
                wasTrackingMove = false;
        }
        //Check if we are using the free aim input
        bool move = states.canFreeAim() && (Mathf.Abs(Input.GetAxis(trackMovV)) >= trackOffeset || Mathf.Abs(Input.GetAxis(trackMovH)) >= trackOffeset);
        //Set tracking if we have a target, are able to track, are not free aiming, and not frozen
        bool set = target && track && !move && !str && !wasTrackingMove && states.canTrack();
        //Sets the state freeaim correctly so everyone knows
        if (justSet)
        {
            // freeAim stays true one frame after the right stick is released, then clears here;
            // aiming sets it again each frame.
            states.freeAim = false;
            justSet = false;
        }
        //Free aim
        if (move)
        {
            //Adjust turning rate if attacking
            if (states.attacking)
                turningRateCur *= turningChargeMult;
            states.freeAim = true;
            justSet = true;
            wasTrackingMove = true;
            trackResetCounter = trackResetTime;
            //Rotate the player in the correct direction
            float angle = Mathf.Atan2(Input.GetAxis(trackMovV), Input.GetAxis(trackMovH)) * Mathf.Rad2Deg;
            // Rotation is rebuilt only when the angle changes; oldAngle is shared by both
            // branches.
            if (oldAngle != angle)
                targetRotation = Quaternion.AngleAxis(angle, Vector3.forward);

            // RotateTowards limits turning to turningRateCur degrees per second; at 90 a quarter
            // turn takes a second, and attacking scales the rate by turningChargeMult.
            transform.rotation = Quaternion.RotateTowards(transform.rotation, targetRotation, turningRateCur * Time.deltaTime);
            oldAngle = angle;
        }
        //Tracking (self)
        if (set)
        {
            // Tracking only happens while the left stick is off centre and no free-aim delay is
            // pending.
            Vector3 dif = target.transform.localPosition - transform.localPosition;
            float angle = Mathf.Atan2(dif.y, dif.x) * Mathf.Rad2Deg;
            if (oldAngle != angle)
                targetRotation = Quaternion.AngleAxis(angle, Vector3.forward);
            transform.rotation = Quaternion.RotateTowards(transform.rotation, targetRotation, turningRateCur * Time.deltaTime);
            oldAngle = angle;
        }
	}
}
