/*
 * Gives each of the three war pods a hit with a superValue of 100. There is no DummyPod check
 * here, so all three slots are hit.
 */
using UnityEngine;

public class ShieldBlockAction : CharacterAction
{
    public override void InitializeAction(CombatCharacter data, int? overrideTargetIndex = 0, ActionTarget? targetOverride = ActionTarget.DEFAULT)
    {
        base.InitializeAction(data, overrideTargetIndex, targetOverride);
        tag = "Player";

        combatData.superValue = 100;

        //apply 100 points of Block to all teammates
        ApplyHit(BattleTeamManager.Instance.warPods[0].transform, default(Vector3), hitSound);
        ApplyHit(BattleTeamManager.Instance.warPods[1].transform, default(Vector3), hitSound);
        ApplyHit(BattleTeamManager.Instance.warPods[2].transform, default(Vector3), hitSound);
        // The block despawns in the same frame, after all three hits.
        Despawn();
    }
}
