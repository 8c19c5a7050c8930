using UnityEngine;

//This script is attached to hitbox objects
//Launches the player hit in the direction the hitbox
//    faces and resets attack cooldown on the parent
//    if the teams of the two are not the same
public class HitBox : MonoBehaviour
{
    public GameObject parentPlayer; //Parent object - Used to reset attack cooldown
    public float damage;            //Damage this object deals
    public float activeTime;        //How long it exists
    public int bounces = 1;         //How many bounces the player can do after
    public bool toHit = true;       //Can it hit other players or just pen/swords.

	void Update ()
    {
        // Lifetime runs in scaled time; at zero the hitbox removes itself.
        activeTime -= Time.deltaTime;
        if (activeTime <= 0f)
            Destroy(gameObject);
	}


    //On being triggered with another object
    //Only players are handled
    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Player")
        {
            // With toHit false, players are ignored; other tags are never handled.
            if (!toHit)
                return;
            // Both objects need PlayerID; hits on the same team do nothing.
            if (other.GetComponent<PlayerID>().Team != parentPlayer.GetComponent<PlayerID>().Team)
            {
                //Launch the hit player
                Vector2 direction = transform.rotation * Vector2.right;
                // Launch ignores this if the target was just launched.
                other.GetComponent<Launchable>().Launch(direction, bounces);
                //Reset attack cooldown on parent
                AttackParent[] attacks = parentPlayer.GetComponents<AttackParent>();
                // Every AttackParent on the parent hears of the hit, even when Launch returned
                // early.
                for (int i = 0; i < attacks.Length; ++i)
                {
                    attacks[i].Landed();
                }
            }
        }
    }
}
