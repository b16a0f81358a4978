/*
 * Heal super that works on the war pod list by index instead of combatTarget. It spawns the heal
 * effect at pod 1 and moves there. It then applies the hit to pod 1, or to pod 0 if pod 1 is a
 * dummy, or to pod 2 if both are. If all three are dummies, no hit is applied.
 */
using UnityEngine;
using PathologicalGames;

using Google2u;

public class Heal : SuperAction
{
	public Transform healEffect;
    public override void InitializeAction(CombatCharacter data, int? overrideTargetIndex = 0, ActionTarget? targetOverride = ActionTarget.DEFAULT)
    {
        base.InitializeAction(data, overrideTargetIndex, targetOverride);
		// The effect is placed at pod 1 even when the hit falls back to another pod.
		PoolManager.Pools["Effects"].Spawn(healEffect, BattleTeamManager.Instance.warPods[1].transform.position , Quaternion.identity); 
		transform.position = BattleTeamManager.Instance.warPods[1].transform.position;

		// ApplyHit accepts a player-on-player hit only for heal, energy boost or shield intents.
		if(BattleTeamManager.Instance.warPods[1].name != "DummyPod")
			ApplyHit(BattleTeamManager.Instance.warPods[1].transform, default(Vector3), hitSound);
		else if(BattleTeamManager.Instance.warPods[0].name != "DummyPod")
			ApplyHit(BattleTeamManager.Instance.warPods[0].transform, default(Vector3), hitSound);
		else if(BattleTeamManager.Instance.warPods[2].name != "DummyPod")
			ApplyHit(BattleTeamManager.Instance.warPods[2].transform, default(Vector3), hitSound);
    }
}
