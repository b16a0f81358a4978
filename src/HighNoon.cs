/*
 * Super that shows the HighNoon screen effect, waits 2.2 seconds, then fires seven projectile
 * actions 0.1 seconds apart from its own position and despawns. Each projectile is initialized
 * with the same owner and picks its own targets. While enabled, it listens for the
 * all-enemies-cleared event and ends early, so shots not yet fired are dropped.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using PathologicalGames;
using Google2u;

public class HighNoon : SuperAction
{
    public Transform projectile;
    private float screenEffectTime = 4f;
    /// <summary>
    /// Created once per instance and reused on every run.
    /// </summary>
    private WaitForSeconds shotWaitTime = new WaitForSeconds(2.2f);

    void OnEnable()
    {
        // Subscribing in OnEnable and unsubscribing in OnDisable keeps pooled, inactive copies
        // from reacting to the event.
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
		CombatScreenEffect.Instance.ShowScreenEffect(CombatScreenEffectType.HighNoon, screenEffectTime);
		AudioManager.Instance.Play("event:/Combat/HighNoon", 1f, Vector3.zero);

		yield return shotWaitTime;
		for(int i = 0; i < 7; ++i)
        {
            Transform newShot = PoolManager.Pools["Attacks"].Spawn(projectile, transform.position, transform.rotation);
			// Each shot gets index 0 and the default target mode; HighNoonShots then picks its own
			// random index.
			newShot.GetComponent<CharacterAction>().InitializeAction(characterRef, 0);
			yield return new WaitForSeconds(0.1f);
        }
        Despawn();
	}
}
