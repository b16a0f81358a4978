/*
 * Super that moves onto its target, plays the "Effect" animation, applies the hit after 1.5
 * seconds and despawns 0.2 seconds later. Its super damage base is the super value. If the object
 * is disabled during the wait, OnDisable stops the routine and no hit is applied.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using PathologicalGames;

using Google2u;

public class Hack : SuperAction 
{
	[Header("Effects")]
	public Animator anim;

	public override void InitializeAction(CombatCharacter data, int? overrideTargetIndex = 0, ActionTarget? targetOverride = ActionTarget.DEFAULT)
	{
		base.InitializeAction(data, overrideTargetIndex, targetOverride);
		rawDamage = combatData.superValue;

		StartCoroutine(EffectRoutine());
	}

	IEnumerator EffectRoutine()
	{
		OverrideTargetUsingTargeter();
		// Read after the override, which may have set the list to the Targeter selection at index
		// 0.
		transform.position = combatTarget[targetIndex].center.position;
		anim.Play("Effect");
		yield return new WaitForSeconds(1.5f);

		ApplyHit(combatTarget[targetIndex].transform, default(Vector3), hitSound);

		Invoke("Despawn", .2f);
	}

	void OnDisable()
	{
		StopAllCoroutines();
	}
}
