/*
 * Enemy tile turns. Each SequenceAction plays a bounce and uses a turn counter to choose a super
 * or a normal attack. AttackRoutine fires the shots as pooled attack objects, or just uses up the
 * action when there is nothing to fire.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using PathologicalGames;

public class Enemy : TileCharacter
{ 
    int turn = 1;
    public override void SequenceAction()
    {
        anim.Play("Bounce");
        // Turns count from 1, so with specialAttackTurn 3 the super fires on turns 3, 6 and 9,
        // unless there is no super or the enemy is hacked.
        if (turn % characterData.specialAttackTurn == 0 && characterData.super != Google2u.SuperDB.rowIds.Null && !HasStatusEffect(StatusEffect.HACK))
            SuperAttack();
        else
            Attack();
        turn++;
    }

    public override IEnumerator AttackRoutine()
    {
        if (!attack)
        {
            yield return new WaitForSeconds(0.1f);
            DeductActionCount();
        }
        else
        {
            if(HasStatusEffect(StatusEffect.HACK) && combatData.specialAttackTurn == 1)
            {                
                yield return null;
                DeductActionCount();
            }
            else
            {
                int shot = 0;
                while (shot < characterData.shots)
                {
                    int randPoint = Random.Range(0, attackSpawnPoints.Count);
                    Transform attackShot = PoolManager.Pools["Attacks"].Spawn(attack, attackSpawnPoints[randPoint].position, attackSpawnPoints[randPoint].rotation);
                    // Each shot leaves a random spawn point with up to 90 degrees of random spin
                    // either way, and shots are 0.1 seconds apart.
                    attackShot.Rotate(Vector3.forward * Random.Range(-90f, 90f));
                    attackShot.GetComponent<CharacterAction>().InitializeAction(this);
                    yield return new WaitForSeconds(0.1f);
                    shot++;
                }
            }
        }
        StopCoroutine("AttackRoutine");      
    }
}
