/*
 * While the player is launched, adds to the movement force passed in. The bonus grows with the
 * share of bounce health missing and with the current bounce count, and the total is then scaled
 * by generalInfluence.
 */
using UnityEngine;

public class DirectionalInfluence : MonoBehaviour
{
    float hpIn;
    float bounceIn;

    public bool useDI = true;
    public float hpInfluence = 1;
    public float bounceInfluence = 0.1f;
    public float generalInfluence = 1;

    PlayerStates states;
    PlayerMovement movement;
    Bar_Modifier bounceHP;
    WallBounce bounces;

    // Use this for initialization
    void Start ()
    {
        states = GetComponent<PlayerStates>();
        movement = GetComponent<PlayerMovement>();
        bounceHP = GetComponent<HealthManager>().bounceHealthbar;
        bounces = GetComponent<WallBounce>();

        // Computed once in Start from moveForce, so later changes to moveForce are not reflected.
        hpIn = hpInfluence * movement.moveForce;
        bounceIn = bounceInfluence * movement.moveForce;
    }

    public float alterMovement(float moveCur)
    {
        if (states.launched && useDI)
        {
            if (bounceHP)
            {
                // With moveForce 10, hpInfluence 1 and the bar at 40%, this adds 6;
                // bounceInfluence 0.1 with 3 bounces adds another 3.
                moveCur += hpIn * (1 - bounceHP.getCurPercent());
            }
            moveCur += bounceIn * bounces.curBounceCount();

            moveCur *= generalInfluence;
        }

        return moveCur;
    }
}
