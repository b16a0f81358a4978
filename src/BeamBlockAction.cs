/*
 * Runs a Boom-style row blast after a short delay. The coroutine waits 0.06 s, sets the blast
 * strength from the Boom tech, hits every surviving block in the same row, plays the explosion
 * animation and despawns two seconds later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BeamBlockAction : CharacterAction
{
    public Animator anim;
    WaitForSeconds delay = new WaitForSeconds(0.06f);

    public override void InitializeAction(CombatCharacter data, int? overrideTargetIndex = 0, ActionTarget? targetOverride = ActionTarget.DEFAULT)
    {
        StartCoroutine(DelayedExplosion(data));
    }

    IEnumerator DelayedExplosion(CombatCharacter _data)
    {
        // The row is collected before the wait, so it reflects the blocks beside this one when it
        // was triggered.
        List <Transform> neighbours = SpawnManager.Instance.GetBlocksFromSameRow(_data.transform);
        yield return delay;
        //report boom block destroyed for tutorial
        PlayerActionTracker.Instance.ReportAction(PlayerAction.OnBoomBlockDestroyed);
        // Called with only data, so the optional target arguments keep their defaults.
        base.InitializeAction(_data);
        tag = "Player";

        /*The reward for this SuperBlock*/
        combatData.superValue = TechDataManager.Instance.GetSelectedTechTotalPower(TechType.BOOM);
        if (_data.HasStatusEffect(StatusEffect.HACK))
        {
            // Hack raises the strength by half, so 40 becomes 60.
            combatData.superValue *= 1.5f;
        }

        //create ripple Effect
        RippleEffect.Instance.EmitRipple(_data.transform.position, DimensionSpace.World);

        //apply damage to all blocks in the same row
        for (int i = 0; i < neighbours.Count; i++)
        {
            // Unity treats a destroyed Transform as false, so blocks removed during the wait are
            // skipped.
            if (neighbours[i])
            {
                Debug.Log(neighbours[i].name + " BOOM");
                ApplyHit(neighbours[i].transform, default(Vector3), hitSound);
            }
        }

        //set the animation
        anim.Play("BeamExplosion", 1, 0);

        // The delay leaves time for the animation to play before the block returns.
        Invoke("Despawn", 2.0f);
    }
}
