/*
 * Homing enemy missile that steers toward its first target's centre and moves along its up axis,
 * turning and accelerating faster the longer it flies. After 0.2 s a short raycast checks for hits
 * on Player or Enemy tags, and panic swaps in another mask and sharper steering. The missile
 * despawns if its target is inactive.
 */
using UnityEngine;

/// <summary>
/// Behavior for enemy missiles
/// </summary>
public class EnemyShot : CharacterAction {
	
	public float speed = 5;
    public float rotSpeed = 5;

    public LayerMask collisionMask;
    public LayerMask panicCollisionMask;
    LayerMask currentCollisionMask;

    Vector3 direction;
    float angle;

    float initSpeed, initRotSpeed, activeTime;

    private void OnEnable() {
        // Inspector values are captured on the first enable and restored on every enable, so a
        // reused missile starts slow again.
        if(initRotSpeed == 0) {
            initRotSpeed = rotSpeed;
        }
        if(initSpeed == 0) {
            initSpeed = speed;
        }

        rotSpeed = initRotSpeed;
        speed = initSpeed;

        activeTime = 0;
    }

    public override void Update(){
        base.Update();

        //rotational speed starts slow to detect target then speeds up over time
        if (activeTime < 1f) {
            rotSpeed += Time.deltaTime;
        } else {
            rotSpeed += Time.deltaTime * 12;
        }

        //forward speed builds up before max speed to increase evasion
        if (activeTime < 0.4f) {
            // Example with speed 5: after 1 s it flies at 5 + 0.4 + 0.6 * 20 = 17.4. A rotSpeed of
            // 5 reaches 6 at 1 s and 18 at 2 s.
            speed += Time.deltaTime;
        } else {
            speed += Time.deltaTime * 20;
        }

        activeTime += Time.deltaTime;
    }

    public void FixedUpdate(){
        if(combatTarget[0].gameObject.activeSelf) {
            direction = combatTarget[0].center.position - transform.position;
            direction.Normalize();
            // Subtracting 90 degrees measures the angle from the up axis, which Translate uses as
            // forward.
            angle = Mathf.Atan2(direction.y, direction.x) * Mathf.Rad2Deg - 90f;

            //apply everything to transform
            transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.Euler(0f, 0f, angle), Time.deltaTime * rotSpeed);
            transform.Translate(Vector3.up * Time.deltaTime * speed);

            if(activeTime > 0.2f) {
                //change collision mask if increase evasion due to Panic
                if (!characterRef.HasStatusEffect(StatusEffect.PANIC)) {
                    currentCollisionMask = collisionMask;
                } else {
                    currentCollisionMask = panicCollisionMask;

                    //increased evasion if affected by panic
                    transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.Euler(0f, 0f, angle), Time.deltaTime * rotSpeed * 2);
                }

                // The ray length covers one physics step's travel plus 0.1.
                RaycastHit2D hit = Physics2D.Raycast(transform.position, transform.up, Time.fixedDeltaTime * speed + 0.1f, currentCollisionMask);
                if (hit.collider != null) {
                    if (hit.transform.CompareTag("Player") || hit.transform.CompareTag("Enemy")) {
                        ApplyHit(hit.transform, hit.point, hitSound);
                    }
                }
            }   
        } else {
            Despawn();
        }
    }
}
