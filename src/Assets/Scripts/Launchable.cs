using UnityEngine;

//Handles the main mechanic of bouncing off walls
public class Launchable : MonoBehaviour
{
    public float launchSpeed = 10f;     //How fast the player travels when launched
    public bool playZoomEffect = true;  //If this player causes the closezoom/screen zoom when launched into
    public bool reboundSound = true;    //Does this launchable play a rebound sound when rebounding off another player

    private bool isLaunched;        //If this player has launched or not
    private bool justLaunched;      //If this player has just been launched
    private int curBounces;         //How many bounces the player has left
    private PlayerStates states;    //The player state script reference

	void Start ()
    {
        states = GetComponent<PlayerStates>();    
	}
	
    //Keeps the player launched moving at launchSpeed
	void Update ()
    {
        // justLaunched clears here once the launch ends, or on the first wall hit.
        if (!isLaunched)
        {
            justLaunched = false;
            return;
        }

        Vector2 direction = gameObject.GetComponent<Rigidbody2D>().velocity;
        direction.Normalize();
        gameObject.GetComponent<Rigidbody2D>().velocity = direction * launchSpeed;
	}

    //Launches the player towards the given direction
    //Alerts other scripts to do their on launch code
    //And plays sounds and zooms if applicable
    //Note: does not currently check that direction is not (0,0)
    //      Do not launch with a (0,0) vector.
    public void Launch(Vector2 direction, int bounces)
    {
        // A second Launch before the first wall contact is ignored, player rebounds included.
        if (justLaunched)
            return;
        direction.Normalize();
        gameObject.GetComponent<Rigidbody2D>().velocity = direction * launchSpeed;
        GetComponent<AudioSource>().clip = SoundTable.GetClip("Launch");
        GetComponent<AudioSource>().Play();
        // Zero bounces left marks a new series; the extra 1 is the final bounce. With bounces 2,
        // curBounces goes 1 then 3, so three wall hits end it.
        if (curBounces == 0)
        {
            //Just launched off something
            //Start the bounce count for wall damage and set to 1 to begin with
            GetComponent<WallBounce>().startBounceCount();
            curBounces = 1;
            //Update the combo counter to 0 to show launched
            if (GetComponent<PlayerID>().Team != 1)
                ComboManager.set_valOneMain(0f);
            else
                ComboManager.set_valTwoMain(0f);
        }
        //Stop the attack loop in the attackparent scripts
        AttackParent[] attacks = GetComponents<AttackParent>();
        for (int i = 0; i < attacks.Length; ++i)
        {
            attacks[i].Interrupt();
        }
        //Set values for other uses
        justLaunched = true;
        isLaunched = true;
        states.launched = true;
        // Must follow the velocity set above: this saves it and stops motion, and WallBounce
        // restores it when the short stun ends. The damage below reads curBounces before the new
        // bounces are added.
        GetComponent<WallBounce>().wallBounceAnimation();
        //Hurt the current health by the expected wall damage
        GetComponent<HealthManager>().Hurt(GetComponent<WallBounce>().calculateTotalDamage(bounces,curBounces));
        //Do Zoom stuff
        if (playZoomEffect)
        {
            Zoom.PanZoom(transform.position);
        }
        //Add new bounces to the current total
        curBounces += bounces;
        //Set new readings on the combo counter
        if (GetComponent<PlayerID>().Team != 1)
            ComboManager.set_valOneAdd(curBounces - 1);
        else
            ComboManager.set_valTwoAdd(curBounces - 1);
    }

    //For other scripts to read if this script is launched
    public bool Launched()
    {
        return isLaunched;
    }

    //For other scripts to read how many bounces this player has remaining
    public int GetCurBounces()
    {
        return curBounces;
    }

    //Called when this player collides with another collider
    private void OnCollisionEnter2D(Collision2D other)
    {
        // Only launched collisions matter; unlaunched wall taps are handled in WallBounce.
        if (!isLaunched)
            return;
        if (other.gameObject.tag == "Wall")
        {
            //On walls (bounce)
            if (justLaunched)
            {
                //If just launched, we want to check collisions for the closezoom
                justLaunched = false;
                // CloseZoom runs from the first wall hit until the last bounce or the end of the
                // launch.
                GetComponentInChildren<CloseZoom>().enabled = true;
            }
            curBounces--;
            //Adjust combo counter values depending on team
            if (GetComponent<PlayerID>().Team != 1)
            {
                // Team 1 writes the second combo counter; every other team writes the first.
                ComboManager.set_valOneAdd(curBounces - 1);
                // Main counter counts walls hit, from 0 at the start of a series.
                ComboManager.set_valOneMain(ComboManager.get_valOneMain() + 1f);
            }
            else
            {
                ComboManager.set_valTwoAdd(curBounces - 1);
                ComboManager.set_valTwoMain(ComboManager.get_valTwoMain() + 1f);
            }
            // At zero the launch ends; at 1 the last bounce remains, during which player rebounds
            // are skipped.
            if (curBounces <= 0)
                stopLaunch();
            if (curBounces == 1)
                GetComponentInChildren<CloseZoom>().enabled = false;
        }
        else if (other.gameObject.tag == "Player")
        {
            //Skip if frozen, either player was just launched, or on the last bounce
            if (states.frozen || other.gameObject.GetComponent<Launchable>().justLaunched || justLaunched || curBounces == 1)
                return;
            // Velocities swap: this takes the other's, and the other launches along this one's old
            // path with one bounce fewer.
            Vector2 direction = GetComponent<Rigidbody2D>().velocity;
            GetComponent<Rigidbody2D>().velocity = other.gameObject.GetComponent<Rigidbody2D>().velocity;
            other.gameObject.GetComponent<Launchable>().Launch(direction, curBounces - 1);
            // Must come after the call above, since it zeroes curBounces.
            stopLaunch();
            //Rebounding off other players, play a sound
            if (reboundSound)
            {
                GetComponent<AudioSource>().clip = SoundTable.GetClip("Rebound");
                GetComponent<AudioSource>().Play();
            }
        }
    }

    //Completes the actions required after bouncing off a wall
    private void stopLaunch()
    {
        curBounces = 0;
        isLaunched = false;
        states.launched = false;
        GetComponentInChildren<CloseZoom>().enabled = false;
        // A launch never ends with current health below bounce health.
        GetComponent<HealthManager>().checkHP();
        //Set the combo meters to the negative meaning not launched
        if (GetComponent<PlayerID>().Team != 1)
            ComboManager.set_valOneMain(-1f);
        else
            ComboManager.set_valTwoMain(-1f);
    }
}
