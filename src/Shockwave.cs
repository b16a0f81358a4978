/*
 * Sends a wave across the screen as a super attack that hits every opposing character it passes
 * through. The variant decides whether the super value becomes a status amount or plain damage.
 * The owner's tag decides where the wave starts and which way it travels. Update moves it each
 * frame and despawns it once it leaves the vertical band.
 */
using UnityEngine;
using PathologicalGames;

public class Shockwave : SuperAction
{
    public Element variant = Element.SHOCK;
    public float speed = 15f;

    Vector3 spawnPos = Vector3.zero;
    Vector3 direction = Vector3.up;

    public override void InitializeAction(CombatCharacter data, int? overrideTargetIndex = 0, ActionTarget? targetOverride = ActionTarget.DEFAULT)
    {
        base.InitializeAction(data, overrideTargetIndex, targetOverride);

        // Elemental variants turn the super value into a whole status amount, rounded down,
        // instead of damage; a super value of 7.8 gives a status of 7.
        switch (variant)
        {
            case Element.SHOCK:
                {
                    combatData.shock = Mathf.FloorToInt(combatData.superValue);

                    break;
                }
            case Element.BURN:
                {
                    combatData.burn = Mathf.FloorToInt(combatData.superValue);
                    break;
                }
            case Element.CRYO:
                {
                    combatData.cryo = Mathf.FloorToInt(combatData.superValue);
                    break;
                }
            case Element.ACID:
                {
                    combatData.acid = Mathf.FloorToInt(combatData.superValue);
                    break;
                }
            default:
                {
                    // Only non-elemental variants deal raw damage.
                    rawDamage = combatData.superValue;
                    break;
                }

        }

        if (CompareTag("Player"))
        {
            spawnPos = Vector3.zero;
            direction = Vector3.up;
        }
        else
        {
            // Enemy waves start at y 12 and move down; player waves start at the origin and move
            // up.
            spawnPos = new Vector3(0, 12, 0);
            direction = Vector3.down;
        }

        RippleEffect.Instance.EmitRipple(spawnPos, DimensionSpace.World);
        transform.position = spawnPos;
    }

    public override void Update()
    {
        CheckCustomBounds();

        // Moving in world space keeps the path straight however the object is rotated.
        transform.Translate(direction * Time.deltaTime * speed, Space.World);
    }

    void CheckCustomBounds()
    {
        // Beyond 20 units above or below the origin the wave returns to the pool.
        if (transform.position.y > 20 || transform.position.y < -20)
        {
            Despawn();
        }
    }


    private void OnTriggerEnter2D(Collider2D other)
    {
        // As a trigger, the wave passes through each opposing character and hits each one along
        // its path.
        if (other.gameObject.CompareTag("Enemy") && CompareTag("Player") ||
            other.gameObject.CompareTag("Player") && CompareTag("Enemy"))
        {
            ApplyHit(other.transform, other.transform.position, hitSound);
        }
    }
}
