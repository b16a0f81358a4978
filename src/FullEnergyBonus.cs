/*
 * Applies one hit valued at 100 to each of the first three warPods not named DummyPod, after base
 * setup and forcing the Player tag.
 */
using UnityEngine;
using PathologicalGames;

public class FullEnergyBonus : CharacterAction {

    public override void InitializeAction(CombatCharacter data, int? overrideTargetIndex = 0, ActionTarget? targetOverride = ActionTarget.DEFAULT) {
        base.InitializeAction(data, overrideTargetIndex, targetOverride);

        //makes sure the action is only valid on player side
        tag = "Player";
        combatData.superValue = 100f;

        // warPods must hold at least three entries.
        for (int i = 0; i < 3; i++) {
            if (BattleTeamManager.Instance.warPods[i].name != "DummyPod") {
                
                ApplyHit(BattleTeamManager.Instance.warPods[i].transform, Vector3.zero, hitSound);
            }
        }
    }
}
