using UnityEngine;

public class HealthManager : MonoBehaviour
{
    public Bar_Modifier healthbar;          //Current Health bar
    public Bar_Modifier bounceHealthbar;    //Max Health bar
    public float totalHP = 100f;            //Base health used for calcs / set at start up
    /// <summary>
    /// Cached in Start; BounceHurt needs it to call Defeat.
    /// </summary>
    private PlayerStates states;
    
	void Start ()
    {
        states = GetComponent<PlayerStates>();
	}
	
	void Update ()
    {
		
	}

    //On hurt, alter the current health bar by the given amount
    //Returns true if the current health is depleted
    public bool Hurt(float damage)
    {
        // Without a current bar no damage applies and depletion is never reported.
        if (!healthbar)
            return false;
        healthbar.AlterBar(-damage);
        if (healthbar.GetCur() <= 0f)
            return true;
        else
            return false;
    }

    //Like hurt, but does it for the bounce health instead
    public bool BounceHurt(float damage)
    {
        if (!bounceHealthbar)
            return false;

        bounceHealthbar.AlterBar(-damage);
        if (bounceHealthbar.GetCur() <= 0f)
        {
            // Bounce health running out triggers defeat here; Hurt only reports.
            states.Defeat();
            return true;
        }
        else
            return false;
    }

    //Checks the bounce health against the current health
    //Raises the current health to the bounce health if it is higher
    public void checkHP()
    {
        if (!bounceHealthbar || !healthbar)
            return;
        // Only raises the current bar to bounce health, never lowers it.
        if (bounceHealthbar.GetCur() > healthbar.GetCur())
        {
            healthbar.SetValues(bounceHealthbar.GetCur());
            return;
        }
    }
}
