/*
 * Super that starts at the owner's center, moves onto the selected target, waits one frame,
 * applies its hit there and despawns 1.5 seconds later. Its super damage base is the super value.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using PathologicalGames;

using Google2u;

public class Decay : SuperAction 
{
	public override void InitializeAction(CombatCharacter data, int? overrideTargetIndex = 0, ActionTarget? targetOverride = ActionTarget.DEFAULT)
	{
		base.InitializeAction(data, overrideTargetIndex, targetOverride);
		rawDamage = combatData.superValue;

		StartCoroutine(EffectRoutine());
	}

	IEnumerator EffectRoutine()
	{
		if(CompareTag("Player"))
		{
			transform.position = characterRef.center.position;
			transform.rotation = Quaternion.identity;
		}
		else
		{
			transform.position = characterRef.center.position;
			transform.rotation = Quaternion.identity;
			// An enemy-owned decay is turned 180 degrees about z, so its up axis points the
			// opposite way from a player's.
			transform.Rotate(Vector3.forward * 180);
		}
			
		OverrideTargetUsingTargeter();
		// OverrideTargetUsingTargeter may have replaced the list and reset targetIndex, so the
		// target is read afterward.
		transform.position = combatTarget[targetIndex].center.position;
		
		yield return null;

		ApplyHit(combatTarget[targetIndex].transform, default(Vector3), hitSound);

		// Invoke is not a coroutine, so StopAllCoroutines in OnDisable does not cancel this
		// scheduled despawn.
		Invoke("Despawn", 1.5f);
	}

	void OnDisable()
	{
		StopAllCoroutines();
	}
}
