/*
 * Super that places a projectile action on each target, 0.1 seconds apart, then despawns. For a
 * player with a Targeter selection, one projectile goes on that target. For a player without one,
 * one goes on each current enemy, passing its index with ALL_ENEMY. For an enemy, one goes on each
 * non-dummy war pod among the first three, with ALL_PLAYER. While enabled, it ends early on the
 * all-enemies-cleared event.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using PathologicalGames;

using Google2u;

public class MultiCast : SuperAction 
{
	public Transform projectile;

	void OnEnable()
    {
        PlayerActionTracker.OnPlayerAction += PlayerActionHandler;
    }

    void OnDisable()
    {
        PlayerActionTracker.OnPlayerAction -= PlayerActionHandler;
    }

    void PlayerActionHandler(PlayerAction action, params string[] param)
    {
        if (action == PlayerAction.OnAllEnemiesCleared)
        {
            StopAllCoroutines();
            Despawn();
        }
    }

	public override void InitializeAction(CombatCharacter data, int? overrideTargetIndex = 0, ActionTarget? targetOverride = ActionTarget.DEFAULT)
	{	
		base.InitializeAction(data, overrideTargetIndex, targetOverride);
		transform.position = data.center.position;

		StartCoroutine("SuperRoutine");
	}

	IEnumerator SuperRoutine()
	{	
		if(transform.tag == "Player")
		{	
			if(Targeter.Instance.GetTarget() != null)
			{
				OverrideTargetUsingTargeter();

				// The override has just made the selection the only entry, with targetIndex 0.
				Transform newShot = PoolManager.Pools["Attacks"].Spawn(projectile, combatTarget[targetIndex].center.position, Quaternion.identity);
				newShot.GetComponent<CharacterAction>().InitializeAction(characterRef, 0);
			}
			else
			{
				// Count is read again on each pass after the wait. A change to the enemy list
				// during the pauses changes which enemies the later indices reach.
				for(int i = 0; i < SpawnManager.Instance.enemyList.Count; i++)
				{
					Transform newShot = PoolManager.Pools["Attacks"].Spawn(projectile, SpawnManager.Instance.enemyList[i].center.position, Quaternion.identity);
					// Passing i with ALL_ENEMY makes the projectile's target list the enemy list,
					// with i picking this enemy.
					newShot.GetComponent<CharacterAction>().InitializeAction(characterRef, i, ActionTarget.ALL_ENEMY);
					yield return new WaitForSeconds(0.1f);
				}
			}	
		}
		else
		{
			// Assumes at least three war pods exist. Dummies get no shot and no wait.
			for(int i = 0; i < 3; i++)
			{
				if(BattleTeamManager.Instance.warPods[i].name != "DummyPod")
				{
					Transform newShot = PoolManager.Pools["Attacks"].Spawn(projectile, BattleTeamManager.Instance.warPods[i].center.position, Quaternion.identity);
					newShot.GetComponent<CharacterAction>().InitializeAction(characterRef, i, ActionTarget.ALL_PLAYER);
					yield return new WaitForSeconds(0.1f);
				}
			}
		}
		Despawn();		
	}
}
