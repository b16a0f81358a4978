/*
 * Fires a burst of homing projectiles from its owner's center as a super attack, then despawns
 * itself. While enabled, it listens for the all-enemies-cleared action so that a burst in progress
 * stops when the wave ends.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using PathologicalGames;

public class RocketSwarm : SuperAction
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
    // On nextwave cleanup
    void PlayerActionHandler(PlayerAction action, params string[] param)
    {
        // Stops SuperRoutine mid-burst so no further projectiles spawn after the enemies are gone.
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
        int attackCount = 10;
        // Ten projectiles 0.1 seconds apart take about one second in all; each gets the same owner
        // and picks its own target.
        for (int i = 0; i < attackCount; i++)
        {
            Transform p = PoolManager.Pools["Attacks"].Spawn(projectile, this.transform.position, this.transform.rotation);
            p.GetComponent<CharacterAction>().InitializeAction(characterRef, 0, ActionTarget.DEFAULT);

            yield return new WaitForSeconds(.1f);
        }

        Despawn();
    }
}
