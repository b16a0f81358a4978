/*
 * Places an effect on one target, plays its animation, applies the hit after a delay and then
 * despawns.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using PathologicalGames;

public class StasisField : SuperAction
{
    [Header("Effects")]
    public Animator anim;

    public override void InitializeAction(CombatCharacter data, int? overrideTargetIndex = 0, ActionTarget? targetOverride = ActionTarget.DEFAULT)
    {
        base.InitializeAction(data, overrideTargetIndex, targetOverride);

        rawDamage = combatData.superValue;

        StartCoroutine(EffectRoutine());
    }

    IEnumerator EffectRoutine()
    {
        OverrideTargetUsingTargeter();

        transform.position = combatTarget[targetIndex].center.position;
        anim.Play("Effect");

        // The hit lands 1.2 seconds after the effect starts, and the despawn follows 1.5 seconds
        // after the hit.
        yield return new WaitForSeconds(1.2f);
        //Boom!
        ApplyHit(combatTarget[targetIndex].transform, default(Vector3), hitSound);

        Invoke("Despawn", 1.5f);
    }

    void OnDisable()
    {
        // Stopping the routine here means a field disabled during the wait never applies its hit.
        StopAllCoroutines();
    }
}
