using UnityEngine;

//Handles the movement of the players when using the left joystick
public class PlayerMovement : MonoBehaviour
{
    public float moveForce = 10f;       //Movement speed
    public float attackDivision = 10f;  //campdivision - continue to move while using a meelee attack, but slower
    public float freeAimDivision = 20f; //slow the controller down when aiming swords/penetrators
    public float dashMult = 10f;        //How much extra movespeed to get from pressing Dash

    private float moveForceCur;     //What to set the force to on current update
    private string horizontal;      //Which horizontal movement string to use - Player dependant
    private string vertical;        //Which vertical movement string to use - Player dependant
    private DirectionalInfluence di;//DI script - Needed
    private float oldMagnitude = float.MaxValue;

    // Use this for initialization
    void Start()
    {
        //Set up the inputs
        int num = GetComponent<PlayerID>().Number;
        // Axis names come from the player number, e.g. player 2 reads "2_horizontal".
        horizontal = num.ToString() + "_horizontal";
        vertical = num.ToString() + "_vertical";
        moveForceCur = moveForce;
        di = GetComponent<DirectionalInfluence>();
    }

    // Update is called once per frame
    void Update()
    {
        //Nothing setups/updates if cant move
        if (!GetComponent<PlayerStates>().canMove())
            return;
        //Attacking slows the controller
        if (GetComponent<PlayerStates>().attacking)
            moveForceCur = moveForce / attackDivision;
        else
            moveForceCur = moveForce;
        // Applied after the attack slowdown; DirectionalInfluence must exist on this object.
        moveForceCur = di.alterMovement(moveForceCur);
        Vector2 direction = new Vector2(Input.GetAxis(horizontal), Input.GetAxis(vertical));
        // Full diagonal input cannot exceed full force; small tilts still scale it down.
        if (direction.magnitude > 1f)
            direction.Normalize();
        // Force is added every frame, so speed builds rather than being set.
        GetComponent<Rigidbody2D>().AddForce(direction * moveForceCur);
    }
}
