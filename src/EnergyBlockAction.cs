/*
 * Sets a fixed strength of 100 and hits one or several war pods. Hack spreads the hit over all
 * three pods, and otherwise only the last active pod is hit.
 */
using UnityEngine;

public class EnergyBlockAction : CharacterAction
{
    public override void InitializeAction(CombatCharacter data, int? overrideTargetIndex = 0, ActionTarget? targetOverride = ActionTarget.DEFAULT)
    {
        //report energy block destroyed for tutorial
        PlayerActionTracker.Instance.ReportAction(PlayerAction.OnSuperBlockDestroyed);
        base.InitializeAction(data, overrideTargetIndex, targetOverride);
        tag = "Player";

        /*The reward for this SuperBlock*/
        combatData.superValue = 100;
        if (data.HasStatusEffect(StatusEffect.HACK))
        {
            for (int i = 0; i < 3; i++)
            {
                // Pods named DummyPod are skipped, so the hack hits at most three real pods.
                if (BattleTeamManager.Instance.warPods[i].name != "DummyPod")
                {
                    ApplyHit(BattleTeamManager.Instance.warPods[i].transform, default(Vector3), hitSound);
                }
            }
        }
        else
        {
            // Without Hack, only the pod that GetLastActiveWarPod returns is hit.
            ApplyHit(CombatManager.Instance.GetLastActiveWarPod().transform, default(Vector3), hitSound);
        }
    }
}
