/*
 * Pays a random number of shifty coins, doubled under Hack. It shows the amount with a pooled coin
 * effect at the block's center, credits the coins through DominanceManager and despawns.
 */
using UnityEngine;
using Dominance;
using PathologicalGames;

public class ShiftyBlockAction : CharacterAction
{
    public override void InitializeAction(CombatCharacter data, int? overrideTargetIndex = 0, ActionTarget? targetOverride = ActionTarget.DEFAULT)
    {
        //report health block destroyed for tutorial
        PlayerActionTracker.Instance.ReportAction(PlayerAction.OnHealthBlockDestroyed);
        base.InitializeAction(data, overrideTargetIndex, targetOverride);
        tag = "Player";

        //get random number
        int shiftyBlockReward = Random.Range(GameSettings.minShiftyCoinsAmount, GameSettings.maxShiftyBlockRewardAmount);
        // Unity's integer Random.Range leaves out the maximum, so the reward runs from
        // minShiftyCoinsAmount up to one less than maxShiftyBlockRewardAmount.
        if (data.HasStatusEffect(StatusEffect.HACK))
        {
            shiftyBlockReward *= 2;
        }

        //spawn coin effect showing the reward
        Transform coinEffect = PoolManager.Pools["Effects"].Spawn("CoinEffect");
        coinEffect.position = data.center.position;
        // The renderer shows the amount after doubling, which is the same amount that is credited
        // next.
        coinEffect.GetComponent<CoinRenderer>().SetupCoinRenderer(shiftyBlockReward);

        //give coins to player
        DominanceManager.Instance.UpdateShiftyCoins(shiftyBlockReward);

        //despawn block
        Despawn();
    }
}
