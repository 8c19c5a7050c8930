using UnityEngine;

//This script handles the player states.
//This includes victory and defeat
//It handles the player state bools
//It allows scripts to check/control the states of the player
public class PlayerStates : MonoBehaviour
{
    /// <summary>
    /// Starts true, so nothing moves, attacks or aims until another script clears it.
    /// </summary>
    public bool frozen = true;                      //Player started frozen - use this for setting movement on the connecting script
    public bool attacking;                          //Script marks true when attacking
    public bool launched;                           //Script marks true when wall bouncing
    public bool freeAim;                            //Script marks true when aiming
    public bool move = true;                        //Determines if the player can move
    public WinCounter winCount;                     //Win counter to control win tokens
    public ParticleBurstSettings particleDead;      //Particles to spawn on true death
    private bool won;                               //If we have already called to win
    private TargetObject tracking;                  //Our target (self) tracking script
    private PlayerStates partner;                   //Cache from the partner

	void Start ()
    {
        tracking = GetComponent<TargetObject>();
        // The TargetObject target must carry PlayerStates.
        partner = tracking.target.GetComponent<PlayerStates>();
    }

	void Update ()
    {
		
	}

    //Functions to check if can track/freeaim/attack/Move/Zoom/Dash
    //Basically checks states against pre-set requirements

    public bool canTrack()
    {
        return !attacking && !frozen && !launched;
    }

    public bool canFreeAim()
    {
        return !frozen && !launched;
    }

    public bool canAttack()
    {
        return !attacking && !frozen && !launched;
    }

    public bool canMove()
    {
        return !frozen && move;
    }

    public bool canZoom()
    {
        return launched && !frozen;
    }

    public bool canDash()
    {
        // Unlike the other checks, frozen does not block dashing.
        return !launched && !attacking;
    }

    //Victory determines who won the round and sets the round timer
    //Also updates the win counters and checks against those
    //If all possible victory points earned - Ends the game via the roundend script
    public void Victory()
    {
        //Check if we already won - This is a 1 time thing
        if (won)
            return;
        // Stops a second call in the same round from counting twice.
        won = true;
        // These block movement, attacks, aiming and tracking for the rest of the round.
        move = false;
        launched = true;
        //Update counts
        int win = 0;
        // Player number 1 counts in WinsOne; any other number counts in WinsTwo.
        if (GetComponent<PlayerID>().Number == 1)
            win = ++RoundCounter.WinsOne;
        else
            win = ++RoundCounter.WinsTwo;
        winCount.countUpdate();
        //Check if someone has won the entire game
        if (win >= winCount.winTokens.Count)
        {
            GetComponent<CircleCollider2D>().enabled = false;
            RoundEnd.EndGame(gameObject);
        }
        else
        {
            RoundEnd.EndRound();
        }
    }

    //Gives the victory to the other player
    //If the other player has won the game:
    //The defeat particles are spawned
    //Screen shake
    //Sound
    //The player is moved off screen
    //Otherwise the player spins out
    public void Defeat()
    {
        move = false;
        launched = true;
        // The opponent's Victory runs first, so the count read below already includes this round.
        GetComponent<TargetObject>().target.GetComponent<PlayerStates>().Victory();
        //Checking if we have enough points to be dead
        int win = 0;
        if (GetComponent<PlayerID>().Number == 1)
            win = RoundCounter.WinsTwo;
        else
            win = RoundCounter.WinsOne;
        // Stops Launchable's per-frame speed hold on the loser.
        GetComponent<Launchable>().enabled = false;
        //The other player has enough points for us to die
        if (win >= GetComponent<TargetObject>().target.GetComponent<PlayerStates>().winCount.winTokens.Count)
        {
            GetComponent<AudioSource>().clip = SoundTable.GetClip("Death");
            GetComponent<AudioSource>().Play();
            // Four shakes of equal force with staggered durations overlap.
            ScreenShake.AddShake(10f, 1.5f);
            ScreenShake.AddShake(10f, 2.25f);
            ScreenShake.AddShake(10f, 2.625f);
            ScreenShake.AddShake(10f, 3f);
            ParticleCreator.CreateBurst(particleDead, gameObject);
            // The loser is moved far off screen rather than destroyed.
            transform.localPosition = new Vector2(10000, 10000);
        }
        else
        {
            GetComponent<SpinOut>().active = true;
        }
    }
}
