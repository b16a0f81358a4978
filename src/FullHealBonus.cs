/*
 * Sends one hit valued at the total health from HealthMeterManager to a single real pod, trying
 * warPods[1], then [0], then [2], and skipping any named DummyPod.
 */
using UnityEngine;
using PathologicalGames;

public class FullHealBonus : CharacterAction {

    public override void InitializeAction(CombatCharacter data, int? overrideTargetIndex = 0, ActionTarget? targetOverride = ActionTarget.DEFAULT) {
        base.InitializeAction(data, overrideTargetIndex, targetOverride);

        //makes sure the action is only valid on player side
        tag = "Player";
        // The heal effect always appears at warPods[1], even when another pod or no pod receives
        // the hit.
        PoolManager.Pools["Effects"].Spawn("HealEffect", BattleTeamManager.Instance.warPods[1].transform.position, Quaternion.identity);
        combatData.superValue = HealthMeterManager.Instance.GetTotalHealth();

        if (BattleTeamManager.Instance.warPods[1].name != "DummyPod") {

            ApplyHit(BattleTeamManager.Instance.warPods[1].transform, Vector3.zero, hitSound);
        } else if (BattleTeamManager.Instance.warPods[0].name != "DummyPod") {

            ApplyHit(BattleTeamManager.Instance.warPods[0].transform, Vector3.zero, hitSound);
        } else if (BattleTeamManager.Instance.warPods[2].name != "DummyPod") {

            ApplyHit(BattleTeamManager.Instance.warPods[2].transform, Vector3.zero, hitSound);
        }
    }
}
