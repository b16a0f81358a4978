/*
 * Moves a shot along its local up axis each physics step and bounces it off anything in
 * collisionMask by reflecting its heading across the hit normal. Blocks and enemies take a hit
 * through ApplyHit. After 50 bounces plus the player's extra bounces, the shot vaporizes with a
 * ring effect. A coroutine raises its speed multiplier after 5 and 10 seconds of flight.
 */
using Google2u;
using PathologicalGames;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Sirenix.OdinInspector;

public class RicochetShot : CharacterAction
{
    public LayerMask collisionMask;
    public float speed = 5f;
    private float speedBoost = 1f;
    private float time;
    private int bounce;

    private void OnEnable()
    {
        // Each enable starts with zero bounces and a fresh speed ramp.
        bounce = 0;
        StopAllCoroutines();
        StartCoroutine(SpeedBoostRoutine());
    }

    void FixedUpdate()
    {
        // After the first bounce the shot moves before casting; before it, the shot casts from its
        // start position and then moves.
        if (bounce > 0)
        {
            transform.Translate(Vector3.up * Time.fixedDeltaTime * speed * speedBoost);
        }

        Ray2D ray = new Ray2D(transform.position, transform.up);
        // The ray covers one step at base speed plus 0.1 units.
        RaycastHit2D hit = Physics2D.Raycast(transform.position, transform.up, Time.fixedDeltaTime * speed + .1f, collisionMask);
        if (bounce == 0)
        {
            transform.Translate(Vector3.up * Time.fixedDeltaTime * speed * speedBoost);
        }
        if (hit.collider != null)
        {
            Vector3 dir = Vector2.Reflect(ray.direction, hit.normal);
            // Subtracting 90 turns the reflected direction into a z rotation, because the shot
            // travels along transform.up.
            float angle = Mathf.Atan2(dir.y, dir.x) * Mathf.Rad2Deg - 90f;
            transform.eulerAngles = new Vector3(0f, 0f, angle);
            if (hit.transform.CompareTag("Block"))
            {
                ApplyHit(hit.transform, hit.point, "event:/Combat/TileHit");
            }
            else if (hit.transform.CompareTag("Enemy"))
            {
                ApplyHit(hit.transform, hit.point, hitSound);
            }
            else
            {
                AudioManager.Instance.Play("event:/Combat/TileHit");
            }
            bounce++;
            // With 3 extra bounces, the shot vaporizes on its 53rd hit.
            if (bounce >= 50 + PlayerController.Instance.extraBounces)
            {
                AudioManager.Instance.Play("event:/Combat/Vaporize", 0.3f);
                Transform effect = PoolManager.Pools["Effects"].Spawn("RingPop", transform.position, Quaternion.identity);
                effect.GetComponent<RingPop>().InitializeColor(characterRef.combatData.colorType);
                Vaporize();
            }
        }
    }

    /// <summary>
    /// The multiplier stays at 1 for 5 seconds, then moves toward 1.5 at 0.5 per second and reaches
    /// it about a second later. After 10 seconds it moves toward 2 the same way, and the coroutine
    /// stops once it gets there.
    /// </summary>
    IEnumerator SpeedBoostRoutine()
    {
        time = 0f;
        speedBoost = 1f;
        while (true)
        {
            if (time < 5f)
            {
                time += Time.deltaTime;
            }
            else if (time < 10f)
            {
                time += Time.deltaTime;
                if (speedBoost != 1.5f)
                {
                    speedBoost = Mathf.MoveTowards(speedBoost, 1.5f, Time.deltaTime / 2f);
                }
            }
            else
            {
                speedBoost = Mathf.MoveTowards(speedBoost, 2f, Time.deltaTime / 2f);
                if (speedBoost == 2f)
                {
                    StopAllCoroutines();
                }
            }
            yield return null;
        }
    }
}
