/*
 * Hits every enemy in SpawnManager's enemy list at once, using the selected Boom tech's total
 * power as the damage value, raised by half under Hack, and then despawns right away.
 */
using System.Collections.Generic;
using UnityEngine;

public class BoomBlockAction : CharacterAction
{
    public override void InitializeAction(CombatCharacter data, int? overrideTargetIndex = 0, ActionTarget? targetOverride = ActionTarget.DEFAULT)
    {
        //report boom block destroyed for tutorial
        PlayerActionTracker.Instance.ReportAction(PlayerAction.OnBoomBlockDestroyed);
        base.InitializeAction(data, overrideTargetIndex, targetOverride);
        tag = "Player";

        /*The reward for this SuperBlock*/
        combatData.superValue = TechDataManager.Instance.GetSelectedTechTotalPower(TechType.BOOM);
        if (data.HasStatusEffect(StatusEffect.HACK))
        {
            combatData.superValue *= 1.5f;
        }

        //create ripple Effect
        RippleEffect.Instance.EmitRipple(data.transform.position, DimensionSpace.World);

        List<CombatCharacter> enemyList = new List<CombatCharacter>();
        enemyList = SpawnManager.Instance.enemyList;

        //apply damage to all enemies
        for(int i = 0; i < enemyList.Count; i++)
        {
            // Each enemy is hit with the same superValue that was set above.
            ApplyHit(enemyList[i].transform, default(Vector3), hitSound);
        }
        Despawn();
    }
}
