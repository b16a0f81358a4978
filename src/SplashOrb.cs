/*
 * Homing orb that is turned to a random heading when initialized and waits delayDuration. After
 * that, on each physics step it turns toward a randomly chosen target, moves forward and casts a
 * ray ahead. Any Enemy-tagged collider the ray meets takes a hit. A missing or inactive target, or
 * an empty list, makes it despawn. The homing sound plays once, at launch.
 */
using UnityEngine;
using PathologicalGames;

public class SplashOrb : CharacterAction 
{
	public float speed = 5;
	public float rotSpeed = 5;
	public float delayDuration = 1f;
	public LayerMask collisionMask;

	Vector3 direction;
	float angle;
	float delayTime;
	bool launched;

	public override void InitializeAction(CombatCharacter data, int? overrideTargetIndex = 0, ActionTarget? targetOverride = ActionTarget.DEFAULT)
	{
		base.InitializeAction(data, overrideTargetIndex, targetOverride);
		// Reset on every activation because a pooled instance keeps field values from its last
		// use.
		bonusMultiplier = 1;

		targetIndex = Random.Range(0, combatTarget.Count);

		ChangeOrientation();
		delayTime = delayDuration;
		// Cleared so that each reuse plays the launch sound again.
		launched = false;
	}

	void ChangeOrientation()
	{
		transform.rotation = Quaternion.Euler(0, 0, Random.Range(0f, 360f));
	}

	void FixedUpdate()
	{
		if(delayTime > 0)
		{
			// Inside FixedUpdate, Time.deltaTime returns the fixed step, so the delay counts in
			// physics steps.
			delayTime -= Time.deltaTime;
			return;
		}

		if(combatTarget.Count > 0)
		{
			if(combatTarget[targetIndex] != null)
			{
				if(combatTarget[targetIndex].gameObject.activeSelf)
				{
					if(launched == false)
					{
						launched = true;
						AudioManager.Instance.Play("event:/Combat/SplashHoming");
					}

					direction = combatTarget[targetIndex].center.position - transform.position;

					direction.Normalize();
					angle = Mathf.Atan2(direction.y, direction.x) * Mathf.Rad2Deg - 90;
					// Easing rather than snapping makes the orb curve. With rotSpeed 5 and a 0.02
					// s step, each step covers 10% of the remaining angle.
					transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.Euler(0, 0, angle), Time.deltaTime * rotSpeed);
					transform.Translate(Vector3.up * Time.deltaTime * speed);

					// The ray covers one step of travel plus 0.1 units.
					RaycastHit2D hit = Physics2D.Raycast(transform.position, transform.up, Time.fixedDeltaTime * speed + .1f, collisionMask);
					// Any enemy counts, not only the chosen target.
					if(hit.collider != null && hit.transform.tag == "Enemy")
					{
						ApplyHit(hit.transform, hit.point, hitSound);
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
	}
}
