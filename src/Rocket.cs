/*
 * Steers a pooled homing projectile toward one randomly chosen target and applies its hit on
 * contact. InitializeAction picks the target and a random starting heading. Each physics step,
 * FixedUpdate turns the rocket toward the target, moves it forward and raycasts just ahead for a
 * hit. The rocket despawns as soon as its target list is empty or the chosen target is null or
 * inactive.
 */
using UnityEngine;
using PathologicalGames;

public class Rocket : CharacterAction
{
    public LayerMask collisionMask;
    private Vector3 direction;
    private float angle;
    public float speed = 5f;
    public float rotSpeed = 5f;

    public override void InitializeAction(CombatCharacter data, int? overrideTargetIndex = 0, ActionTarget? targetOverride = ActionTarget.DEFAULT)
    {
        base.InitializeAction(data, overrideTargetIndex, targetOverride);

        // Damage equals the owner's super value with a flat multiplier of 1.
        rawDamage = combatData.superValue;
        bonusMultiplier = 1;

        targetIndex = Random.Range(0, combatTarget.Count);

        ChangeOrientation();

        // Runs after the random pick, so the targeter can replace targetIndex.
        OverrideTargetUsingTargeter();
    }

    void ChangeOrientation()
    {
        transform.rotation = Quaternion.Euler(0, 0, Random.Range(0f, 360f));
    }

    private void FixedUpdate()
    {
        if (combatTarget.Count <= 0)
        {
            Despawn();
            return;
        }

        if (combatTarget[targetIndex] == null)
        {
            Despawn();
            return;
        }

        if (!combatTarget[targetIndex].gameObject.activeSelf)
        {
            Despawn();
            return;
        }

        direction = combatTarget[targetIndex].center.position - transform.position;
        direction.Normalize();

        // Subtracting 90 degrees lines up the rocket's local up axis, which Translate moves along,
        // with the direction; a target straight to the right gives atan2 of 0, so the angle is
        // -90.
        angle = Mathf.Atan2(direction.y, direction.x) * Mathf.Rad2Deg - 90;

        transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.Euler(0f, 0f, angle), Time.deltaTime * rotSpeed);
        transform.Translate(Vector3.up * Time.deltaTime * speed);

        // The ray covers one step of travel plus 0.2 units, so the rocket finds the target before
        // it can pass through it in a single step.
        RaycastHit2D hitInfo = Physics2D.Raycast(transform.position, transform.up, Time.fixedDeltaTime * speed + .2f, collisionMask);

        // Only the chosen target counts. Player rockets hit blocks and enemies, and enemy rockets
        // hit only the player.
        if (hitInfo.collider != null && hitInfo.transform == combatTarget[targetIndex].transform)
        {
            if (hitInfo.transform.CompareTag("Block") && CompareTag("Player") ||
                hitInfo.transform.CompareTag("Enemy") && CompareTag("Player") ||
                hitInfo.transform.CompareTag("Player") && CompareTag("Enemy"))
            {
                ApplyHit(hitInfo.transform, hitInfo.point, hitSound);
            }
        }
    }
}
