/*
 * One High Noon shot: a line from the shot to a randomly chosen target, which fades over
 * animDuration and then applies the hit once. InitializeAction picks a random index, lets the
 * player's Targeter override it, draws the line and starts ShotRoutine. Each frame, ShotRoutine
 * checks that the list is not empty and the target exists and is active, and despawns otherwise.
 * Once the fade ends, it applies the hit and stops itself.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using PathologicalGames;

public class HighNoonShots : CharacterAction 
{
    Vector3 direction;
    [SerializeField] LineRenderer lineRenderer;
    [SerializeField]Transform tagEffect;
    float animTimer;
    [SerializeField] float animDuration = 0.4f;
    Color startColor = new Color(1f, 1, 1f, 1);
    Color endColor = new Color(1f, 1, 1f, 0f);
    Vector3 targetPos = Vector3.zero;
    Vector3 targetShot = Vector3.zero;

    public override void InitializeAction(CombatCharacter data, int? overrideTargetIndex = 0, ActionTarget? targetOverride = ActionTarget.DEFAULT)
    {
        base.InitializeAction(data, overrideTargetIndex, targetOverride);
        // Read from the owner's own combat data rather than the clone, and floored; a value of
        // 9.8, for example, gives 9.
        rawDamage = Mathf.FloorToInt(data.combatData.superValue);
        bonusMultiplier = 1f;

        // The integer Random.Range excludes the maximum, so three targets give an index from 0 to
        // 2. An empty list gives 0, and ShotRoutine then despawns.
        targetIndex = Random.Range(0, combatTarget.Count);

        OverrideTargetUsingTargeter();
        ResetLineRenderer();
        StartCoroutine(ShotRoutine());
    }

    IEnumerator ShotRoutine()
    {
        while(true)
        {
            if(combatTarget.Count > 0)
			{
				if(combatTarget[targetIndex] != null)
				{
					if(combatTarget[targetIndex].gameObject.activeSelf)
					{
                        if(AnimateLineRenderer())
                        {
                            ApplyHit(combatTarget[targetIndex].transform, combatTarget[targetIndex].center.position, hitSound);
                            // Stopping all coroutines ends this loop, so the hit is applied only
                            // once.
                            StopAllCoroutines();
                        }
					}
					else
					{
						Despawn();
					}	
				}
				else
				{
					Despawn();
				}	
			}
			else
			{
				Despawn();
			}
            yield return null;
        }
    }

    void ResetLineRenderer()
    {
        if(combatTarget.Count > 0 && combatTarget[targetIndex] != null && combatTarget[targetIndex].gameObject.activeSelf)
        {
            // Restarting the timer makes each activation fade from fully opaque.
            animTimer = animDuration;
            lineRenderer.SetPosition(0, Vector3.zero);
            targetPos = combatTarget[targetIndex].center.position;
            // Moves the endpoint up to 0.15 units left or right, so several shots at one target
            // end at slightly different points.
            targetPos.x += Random.Range(-0.15f, 0.15f);
            // Both endpoints are written in the shot's local coordinates: point 0 is its origin,
            // and point 1 is the world target converted with InverseTransformPoint.
            targetShot = transform.InverseTransformPoint(targetPos);
            lineRenderer.SetPosition(1, targetShot);
            lineRenderer.startColor = startColor;
            lineRenderer.endColor = endColor;
            Transform t = PoolManager.Pools["Effects"].Spawn(tagEffect, targetPos, Quaternion.identity); 
            // The ring takes the owner's color type, not the clone's.
            t.GetComponent<RingPop>().InitializeColor(characterRef.combatData.colorType);
        }
    }

    /// <summary>
    /// Fades both ends from opaque white toward transparent as the ratio falls from 1 to 0. For
    /// example, 0.2 s left of 0.4 s gives alpha 0.5. It returns true only once the timer is at or
    /// below zero, which is the call after the last fade step.
    /// </summary>
    bool AnimateLineRenderer()
    {
        if(animTimer > 0)
        {
            animTimer -= Time.deltaTime;
            lineRenderer.startColor = Color.Lerp(endColor, startColor, (animTimer / animDuration));
            lineRenderer.endColor = Color.Lerp(endColor, startColor, (animTimer / animDuration));
            return false;
        }
        return true;
    }
}
