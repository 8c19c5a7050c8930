/*
 * Adds a second AttackMelee to the same object, copying the existing attack's settings. The copy
 * is bound to this component's inputNoID, and each hitbox's y spawn offset and rotation are
 * negated so it strikes on the mirrored side. The set flag keeps the copy from being added twice.
 */
using System.Collections.Generic;
using UnityEngine;

public class AttackMirrorMelee : MonoBehaviour
{
    AttackMelee myAttack;
    public string inputNoID;

    bool set = false;
	// Use this for initialization
	void Start ()
    {
        if(set)
        {
            return;
        }
        set = true;
        AttackMelee attack_o = GetComponent<AttackMelee>();

        myAttack = gameObject.AddComponent<AttackMelee>();
        myAttack.onPress = attack_o.onPress;
        myAttack.particleCharge = attack_o.particleCharge;
        myAttack.hitboxes = new List<HitBoxMaker>(attack_o.hitboxes);
        myAttack.hitboxPrefab = attack_o.hitboxPrefab;
        myAttack.recoveryTime = attack_o.recoveryTime;
        myAttack.chargeTime = attack_o.chargeTime;
        myAttack.chargeSpeedBonus = attack_o.chargeSpeedBonus;
        myAttack.chargeRecMult = attack_o.chargeRecMult;
        myAttack.inputNoID = inputNoID;

        // Runs the new component's Start right away so its input name and start scale are ready.
        myAttack.Start();

        // Each entry is read, its y offset and rotation are negated, and it is stored back into
        // the new list.
        for(int i = 0; i < myAttack.hitboxes.Count; i++)
        {
            HitBoxMaker newBox = myAttack.hitboxes[i];
            newBox.spawnPoint.y *= -1;
            newBox.rotation *= -1;
            myAttack.hitboxes[i] = newBox;
        }
    }

    void Mirror(HitBoxMaker toMirror)
    {
        toMirror.spawnPoint.y *= -1;
        toMirror.rotation *= -1;
    }
}
