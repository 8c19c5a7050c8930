using UnityEngine;

//This code handles the squash/wall bounce damaging
public class WallBounce : MonoBehaviour
{
    public float bounceDamage;          //Calculates what % of the max health this player has is done with one bounce
    public float bounceVelocity;        //If collision speed was over this velocity, deal +1 squash damage
    public float shakeForce = 10f;      //How much screen shake this player causes from wall bouncing
    public float damageCapPer = 0.3f;   //Determines at what percent of the squash health bar we stop dealing normal damage
    public float stunTime;              //Amount of time to stun after damage is done

    private float cappedDamage;     //When we are done dealing normal damage due to the damage cap, deal this amount
    private float stunCur;          //Current stun remaining
    private PlayerStates states;    //The player state info
    private Rigidbody2D myRigidbody;//Cache rigidbody
    private Vector2 oldVelocity;    //Velocity while in stun
    private Vector3 startScale;     //Enlargen player while stunned

    private int totalBounces;           //The total number of bounces
    private float bouncesToCapDamage;   //Set damage cap, to determine lowered damaage

	// Use this for initialization
	void Start ()
    {
        startScale = transform.localScale;
        states = GetComponent<PlayerStates>();
        myRigidbody = GetComponent<Rigidbody2D>();
        if (GetComponent<HealthManager>().bounceHealthbar)
            bouncesToCapDamage = GetComponent<HealthManager>().bounceHealthbar.GetCur() * damageCapPer / bounceDamage;
        // Half of bounceDamage rounded down: 10 gives 5, 5 gives 2.
        cappedDamage = Mathf.Floor(bounceDamage / 2f);
    }

    // Update is called once per frame
    void Update()
    {
        // stunCur keeps falling below zero; release runs only on the frame it crosses zero.
        stunCur -= Time.deltaTime;
        //Stun
        if (stunCur > 0f)
        {
            // Holds the player still and frozen; the saved velocity comes back on release.
            myRigidbody.velocity = Vector3.zero;
            states.frozen = true;
        }
        else if (stunCur + Time.deltaTime > 0f)
        {
            //Release
            myRigidbody.velocity = oldVelocity;
            transform.localScale = startScale;
            states.frozen = false;
        }
    }

    //Called on collision - handles hitting walls
    void OnCollisionEnter2D(Collision2D other)
    {
        // Outside a launch only a soft wall sound plays, and only if nothing is playing.
        if (!states.launched)
        {
            //Normal Bounce Noise
            if (!GetComponent<AudioSource>().isPlaying && other.gameObject.tag == "Wall")
            {
                GetComponent<AudioSource>().clip = SoundTable.GetClip("WallSoft");
                GetComponent<AudioSource>().Play();
            }
            return;
        }
        if (other.gameObject.tag == "Wall")
        {
            //Launched - Wall Noise
            GetComponent<AudioSource>().clip = SoundTable.GetClip("WallHard");
            GetComponent<AudioSource>().Play();
            // Each launched wall hit restarts the full stun, shake and squash.
            stunCur = stunTime;
            ScreenShake.AddShake(shakeForce, stunTime);
            wallBounceAnimation();
            totalBounces++;
            //Deal damage
            GetComponent<HealthManager>().BounceHurt(getCurBounceDamage());
        }
        //Launched hitting other player is handled in launchable script
    }

    //Completes the pen animation on wall bounce - Also calculates velocity doings
    public void wallBounceAnimation()
    {
        // A longer stun keeps running; otherwise a 0.1 second stun makes release restore velocity.
        if (stunCur <= 0f)
            stunCur = 0.1f;
        // A zero velocity keeps the earlier saved one, so a repeat call in a stun loses nothing.
        if (myRigidbody.velocity != Vector2.zero)
            oldVelocity = myRigidbody.velocity;
        myRigidbody.velocity = Vector3.zero;
        float angle = Mathf.Atan2(oldVelocity.y, oldVelocity.x) * Mathf.Rad2Deg;
        transform.rotation = Quaternion.AngleAxis(angle, Vector3.forward);

        Vector3 squash = startScale;
        // A quarter as wide and twice as tall, turned to face the direction of travel.
        squash.x /= 4f;
        squash.y *= 2f;
        transform.localScale = squash;
    }
    //At the start of a series of bounces, set the total bounce count 
    //to zero to determine loss of damage
    public void startBounceCount()
    {
        totalBounces = 0;
    }

    //Returns the total number of bounces that have occured during this series
    public int curBounceCount()
    {
        return totalBounces;
    }

    //Calculates the total damage of a set of bounces, lowering it past the damage cap
    public float calculateTotalDamage(int bounces, int curBounces)
    {
        //If we pass the cap with this set of bounces
        if (totalBounces + curBounces + bounces >= bouncesToCapDamage)
        {
            //If we already passed the cap
            if (totalBounces + curBounces >= bouncesToCapDamage)
                return cappedDamage * bounces;
            else
            {
                // E.g. cap 3, one bounce counted, 4 added: ceil(2) gives 2 normal and 2 capped,
                // 2*10 + 2*5 = 30. A cap of 3.5 would give 3 normal.
                float numNormalDamageBounces = Mathf.CeilToInt(bouncesToCapDamage - totalBounces - curBounces);
                return (numNormalDamageBounces * bounceDamage) + ((bounces - numNormalDamageBounces) * cappedDamage);
            }
        }
        //All bounces are still deal normal damage
        return bounceDamage * bounces;
    }

    //Used to help display value during calculations
    //Such as the player hit value
    //Do not use this otherwise
    public float getCurBounceDamage()
    {
        // Per-hit damage switches to capped once totalBounces reaches the cap.
        if (totalBounces >= bouncesToCapDamage)
            return cappedDamage;
        return bounceDamage;
    }
}
