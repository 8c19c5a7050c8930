/*
 * Builds a chargeable melee attack on top of AttackParent's input handling. While the input is
 * held, charge squashes the object's width toward half. On the frame charge first reaches
 * chargeTime, a sound, a screen shake and a particle burst play once. Initiate captures the charge
 * in setCharge, and AttackingUpdate then runs an attack clock that goes faster with more charge.
 * When that clock passes each HitBoxMaker's startup, the hitbox for that entry is spawned, and
 * spawning the last entry calls StopAttacking, which starts a recovery countdown. The end of
 * recovery, Interrupt and Landed each clear the PlayerStates attacking flag and call
 * SetColors.Restore.
 */
using System.Collections.Generic;
using UnityEngine;

public class AttackMelee : AttackParent
{
    public float shakeForce = 10;
    public GameObject hitboxPrefab;
    public float chargeTime;
    public float chargeSpeedBonus;
    public float chargeRecMult;
    public float recoveryTime;
    public List<HitBoxMaker> hitboxes;
    public ParticleBurstSettings particleCharge;
    

    /// <summary>
    /// Hitbox instances spawned by the current attack, kept so Landed can switch off their toHit
    /// flag; the list is emptied on landing.
    /// </summary>
    List<GameObject> madeHitboxes = new List<GameObject>();

    /// <summary>
    /// Attack clock advanced by AttackingUpdate and compared against each HitBoxMaker.startup.
    /// </summary>
    float currentTime;
    /// <summary>
    /// Counts down on every processed frame and keeps going negative once recovery is over.
    /// </summary>
    float curRecoveryTime;
    bool isAttacking;
    bool isCharged;
    /// <summary>
    /// Charge captured at Initiate and capped at chargeTime; it sets the attack speed bonus and the
    /// recovery length.
    /// </summary>
    float setCharge;

    /// <summary>
    /// True from the first charging frame through recovery, so Update keeps running while
    /// PlayerStates.canAttack() is false.
    /// </summary>
    bool imActing;

    float stunDesaturate = 0.2f;
    Vector3 startScale = Vector3.zero;

    // Use this for initialization
	public override void Start ()
    {
        base.Start();
        startScale = transform.localScale;
    }
	
	// Update is called once per frame
	public override void Update ()
    {
        // Do nothing, and forget the previous trigger value, when no attack of this component is
        // under way and attacking isn't allowed, or whenever the player is launched.
        if ((imActing == false && GetComponent<PlayerStates>().canAttack() == false) || GetComponent<PlayerStates>().launched)
        {
            ClearAxis();
            return;
        }

        curRecoveryTime -= Time.deltaTime;
        // True only on the frame the countdown crosses zero, so this reset runs once; Interrupt's
        // -1 never satisfies it.
        if (curRecoveryTime < 0 && curRecoveryTime + Time.deltaTime > 0)
        {
            GetComponent<SetColors>().Restore();
            GetComponent<PlayerStates>().attacking = false;
            imActing = false;
        }

        // Input is read only when idle and recovered; during an attack the attack clock runs
        // instead.
        if ((isAttacking == false) && (curRecoveryTime <= 0))
        {
            base.Update();
        }
        else if (curRecoveryTime <= 0)
        {
            AttackingUpdate();
        }

        // Holding the input for a release-triggered attack already counts as acting.
        if (charge > 0 && onPress == false)
        {
            GetComponent<PlayerStates>().attacking = true;
            imActing = true;
        }

	    if (charge < chargeTime)
        {
            // With chargeTime 1 and charge 0.5, width is 0.75 of the start width; at full charge
            // it reaches half, which the else branch holds.
            Vector3 stupidScale = startScale;
            stupidScale.x *= ((chargeTime - (charge/2))/ chargeTime);
            transform.localScale = stupidScale;

        }
        else
        {
            Vector3 stupidScale = startScale;
            stupidScale.x /= 2f;
            transform.localScale = stupidScale;
        }

        

        // Fires only on the frame charge first reaches chargeTime.
        if (charge >= chargeTime && charge - Time.deltaTime < chargeTime)
        {
            GetComponent<AudioSource>().clip = SoundTable.GetClip("Charge");
            GetComponent<AudioSource>().Play();
            ScreenShake.AddShake(shakeForce, 0.1f);
            ParticleCreator.CreateBurst(particleCharge, gameObject);
        }

	}

    public override void Interrupt()
    {
        // base.Interrupt zeroes charge, so the old value is kept to tell whether the width was
        // left at half.
        float oldcharge = charge;
        base.Interrupt();
        GetComponent<PlayerStates>().attacking = false;
        imActing = false;
        isAttacking = false;
        isCharged = false;
        setCharge = 0;
        if (oldcharge >= chargeTime)
        {
            transform.localScale = startScale;
        }

        GetComponent<SetColors>().Restore();
        // -1 ends recovery without setting off the once-only reset in Update, since that reset has
        // just been done here.
        curRecoveryTime = -1;
        currentTime = 0;
    }

    public override void Initiate()
    {
        if (GetComponent<PlayerStates>().launched)
        {
            Interrupt();
            return;
        }
        base.Initiate();

        GetComponent<AudioSource>().clip = SoundTable.GetClip("AttackStart");
        GetComponent<AudioSource>().Play();

        isAttacking = true;
        imActing = true;
        GetComponent<PlayerStates>().attacking = true;

        currentTime = 0;

        isCharged = false;
        // Charge is capped at chargeTime; a full charge restores width and turns on the charged
        // bonuses in CreateHitbox.
        setCharge = charge;
        if (charge >= chargeTime)
        {
            setCharge = chargeTime;
            transform.localScale = startScale;
            isCharged = true;
        }

        GetComponent<SetColors>().Saturate(stunDesaturate);
    }

    public override void Landed()
    {
        base.Landed();
        // Cleanup only applies while this attack is acting.
        if(imActing == false)
        {
            return;
        }
        
        for(int i = 0; i < madeHitboxes.Count; i++)
        {
            // Hitboxes that have already been destroyed test false here and are skipped.
            if(madeHitboxes[i])
            {
                madeHitboxes[i].GetComponent<HitBox>().toHit = false;
            }
        }
        madeHitboxes.Clear();

        StopAttacking();
    }

    void AttackingUpdate()
    {
        // A full charge with chargeSpeedBonus 0.5 runs the clock 1.5 times as fast; no charge runs
        // it at real speed.
        float chargePercent = (1 + setCharge / chargeTime * chargeSpeedBonus);
        float tempFrameTime = Time.deltaTime * chargePercent;
        currentTime += tempFrameTime;

        for(int i = 0; i < hitboxes.Count; i++)
        {
            HitBoxMaker curHit = hitboxes[i];
            // An entry spawns on the frame the clock passes its startup. Spawning the last entry
            // ends the attack, so any entry with a later startup than the last never spawns.
            if (currentTime >= curHit.startup && currentTime - tempFrameTime < curHit.startup)
            {
                CreateHitbox(curHit);
                if (i == hitboxes.Count-1)
                {
                    StopAttacking();
                }
            }
        }
    }

    void CreateHitbox(HitBoxMaker toCreate)
    {
        // The shared prefab is set up before cloning so the clone carries these values; bounces is
        // reassigned each time, so the charge bonus never builds up on the prefab.
        hitboxPrefab.GetComponent<HitBox>().parentPlayer = gameObject;
        hitboxPrefab.GetComponent<HitBox>().damage = toCreate.damage;
        hitboxPrefab.GetComponent<HitBox>().activeTime = toCreate.activeTime;

        hitboxPrefab.GetComponent<HitBox>().bounces = toCreate.bounces;
        if (isCharged)
        {
            hitboxPrefab.GetComponent<HitBox>().bounces += toCreate.chargeBonus;
        }
        GameObject hitSpawn = Instantiate(hitboxPrefab);
        hitSpawn.transform.SetParent(gameObject.transform);
        hitSpawn.transform.localPosition = toCreate.spawnPoint;
        hitSpawn.transform.rotation = gameObject.transform.rotation;
        // The hitbox first takes the owner's rotation, then turns about z by the entry's angle in
        // degrees.
        hitSpawn.transform.Rotate(Vector3.forward * toCreate.rotation);

        if (isCharged)
        {
            hitSpawn.transform.localScale *= toCreate.scale + toCreate.chargeScaleBonus;
        }
        else
        {
            hitSpawn.transform.localScale *= toCreate.scale;
        }

        madeHitboxes.Add(hitSpawn);
    }

    void StopAttacking()
    {
        GetComponent<AudioSource>().clip = SoundTable.GetClip("AttackEnd");
        GetComponent<AudioSource>().Play();

        // With recoveryTime 0.2, no charge gives 0.4; full charge with chargeRecMult 1 gives 0.6.
        curRecoveryTime = recoveryTime + (recoveryTime * (1+setCharge / chargeTime * chargeRecMult));
        // Recovery lasts at least as long as the last hitbox is active; indexing the last entry
        // needs a non-empty list.
        if (curRecoveryTime < hitboxes[hitboxes.Count-1].activeTime)
        {
            curRecoveryTime = hitboxes[hitboxes.Count - 1].activeTime;
        }
        isAttacking = false;
    }
}
