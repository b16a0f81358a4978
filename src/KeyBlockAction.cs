/*
 * Adds one key through PlayerDataManager and despawns the block right away.
 */
using UnityEngine;

public class KeyBlockAction : CharacterAction
{
    public override void InitializeAction(CombatCharacter data, int? overrideTargetIndex = 0, ActionTarget? targetOverride = ActionTarget.DEFAULT)
    {
        base.InitializeAction(data, overrideTargetIndex, targetOverride);

        PlayerDataManager.Instance.SavePlayerKeys(1, true);
        Despawn();
    }
}
