/*
 * Heals the team with the selected Life tech's total power, raised by half under Hack. It spawns
 * the heal effect at the middle pod and applies the heal to one pod only.
 */
using System.Linq;
using UnityEngine;

public class HealthBlockAction : CharacterAction
{
    public override void InitializeAction(CombatCharacter data, int? overrideTargetIndex = 0, ActionTarget? targetOverride = ActionTarget.DEFAULT)
    {
        //report health block destroyed for tutorial
        PlayerActionTracker.Instance.ReportAction(PlayerAction.OnHealthBlockDestroyed);
        base.InitializeAction(data, overrideTargetIndex, targetOverride);
        tag = "Player";


        /*spawn heal effect from pooling*/
        PathologicalGames.PoolManager.Pools["Effects"].Spawn("HealEffect",
            BattleTeamManager.Instance.warPods[1].transform.position, Quaternion.identity);

        /*The reward for this healthblock is the heal amount for the health block. this field displays { X }*/
        combatData.superValue = TechDataManager.Instance.GetSelectedTechTotalPower(TechType.LIFE);
        // Hack multiplies the heal by 1.5, so 80 becomes 120.
        if (data.HasStatusEffect(StatusEffect.HACK))
        {
            combatData.superValue *= 1.5f;
        }

        // The order of preference is pod 1, then pod 0, then pod 2, taking the first one not named
        // DummyPod. When all three carry that name, nothing is healed.
        if (BattleTeamManager.Instance.warPods[1].name != "DummyPod")
        {
            ApplyHit(BattleTeamManager.Instance.warPods[1].transform, default(Vector3), hitSound);
        }
        else if(BattleTeamManager.Instance.warPods[0].name != "DummyPod")
        {
            ApplyHit(BattleTeamManager.Instance.warPods[0].transform, default(Vector3), hitSound);
        }
        else if (BattleTeamManager.Instance.warPods[2].name != "DummyPod")
        {
            ApplyHit(BattleTeamManager.Instance.warPods[2].transform, default(Vector3), hitSound);
        }

    }
}
