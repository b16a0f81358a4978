/*
 * Projectile super that aims at its first combat target when initialized and then flies straight,
 * casting a ray ahead on each physics step. Its super damage base is the cloned super value. When
 * the ray meets that same target, the hit is applied and an explosion and a ripple appear at the
 * target's center. If the target goes inactive, the shot despawns.
 */
using UnityEngine;
using PathologicalGames;

public class BigShot : SuperAction 
{
	public float speed;
	public LayerMask collisionMask;

	public override void InitializeAction(CombatCharacter data, int? overrideTargetIndex = 0, ActionTarget? targetOverride = ActionTarget.DEFAULT)
	{
		base.InitializeAction(data, overrideTargetIndex, targetOverride);
		// Set after the base call because the base call is what fills combatData with the clone.
		rawDamage = combatData.superValue;

		if(combatTarget[0].gameObject.activeSelf)
		{
			OverrideTargetUsingTargeter();

			// Calculate Direction
			Vector3 direction = combatTarget[0].center.position - transform.position;

			// Change Hit to use this direction
			direction.Normalize();
			// Atan2 measures the angle from +x, and subtracting 90 turns the local up axis toward
			// the target. For example, a target straight to the right (1,0) gives 0 - 90 = -90
			// degrees.
			float angle = Mathf.Atan2(direction.y, direction.x) * Mathf.Rad2Deg - 90;
			transform.rotation = Quaternion.Euler(0, 0, angle);	
		}	
	}

	void FixedUpdate()
	{
		if(combatTarget[0].gameObject.activeSelf)
		{
			transform.Translate(Vector3.up * Time.deltaTime * speed);

			// The ray covers one fixed step of travel plus 0.2 units, so the shot cannot move past
			// the target between steps without detecting it.
			RaycastHit2D hit = Physics2D.Raycast(transform.position, transform.up, Time.fixedDeltaTime * speed + .2f, collisionMask);
			if(hit.collider != null)
			{
				// Only a collider that is combatTarget[0] itself counts, and only with a matching
				// tag pair. Other colliders on the mask are ignored and the shot keeps flying.
				if(hit.transform.tag == "Block" && CompareTag("Player") && combatTarget[0].transform == hit.transform ||
					hit.transform.tag == "Enemy" && CompareTag("Player") && combatTarget[0].transform == hit.transform ||
					hit.transform.tag == "Player" && CompareTag("Enemy") && combatTarget[0].transform == hit.transform)
				{
					ApplyHit(hit.transform, hit.point, hitSound);
					PoolManager.Pools["Effects"].Spawn("Explosion", combatTarget[0].center.position, Quaternion.identity);
					RippleEffect.Instance.EmitRipple(combatTarget[0].center.position, DimensionSpace.World);
				}
			}
		}
		else
		{
			Despawn();
		}	
	}
}
