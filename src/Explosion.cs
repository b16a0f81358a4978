/*
 * Pooled explosion effect: each time it is enabled it schedules its own return to the Effects pool
 * after life seconds, turns to a random angle and restarts the animation from its first frame.
 * SetupExplosion is called after spawning to pick a scale and camera shake by size and play the
 * optional sound.
 */
using UnityEngine;

public class Explosion : MonoBehaviour
{
    public Transform baseScaler;
    public Transform smokeScaler;
    public Transform flareScaler;
    public Animator anim;
    public float life = 1f;
    public string soundEffect = string.Empty;

    private void OnEnable()
    {
        Invoke("Despawn", life);
        transform.Rotate(0, 0, Random.Range(0f, 360f));
        anim.Play("Explosion", 0, 0);
    }

    private void OnDisable()
    {
        // Cancels the pending Despawn, so an instance disabled early does not carry a stale timer
        // into its next use from the pool.
        CancelInvoke();
    }

    public void SetupExplosion(ExplosionSize explosionSize)
    {
        float scaleFactor = 1f;

        switch (explosionSize)
        {
            case ExplosionSize.SMALL:
                CameraShakeManager.Instance.SmallCameraShake();
                scaleFactor = 0.5f;
                break;
            case ExplosionSize.MEDIUM:
                CameraShakeManager.Instance.MediumCameraShake();
                scaleFactor = 1f;
                break;
            case ExplosionSize.LARGE:
                CameraShakeManager.Instance.BigCameraShake();
                scaleFactor = 1.5f;
                break;
        }

        // Small gives 0.5, medium 1 and large 1.5 on all three axes of each layer; any other size
        // keeps 1 and shakes nothing.
        baseScaler.localScale = new Vector3(scaleFactor, scaleFactor, scaleFactor);
        smokeScaler.localScale = new Vector3(scaleFactor, scaleFactor, scaleFactor);
        flareScaler.localScale = new Vector3(scaleFactor, scaleFactor, scaleFactor);

        if(soundEffect != string.Empty)
            AudioManager.Instance.Play(soundEffect);
    }

    private void Despawn()
    {
        PathologicalGames.PoolManager.Pools["Effects"].Despawn(transform);
    }
}
