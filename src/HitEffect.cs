/*
 * Plays a hit animation whenever the pooled object is enabled and, after lifeDuration seconds of
 * scaled time, switches to the Hidden state and returns it to the Effects pool.
 */
using UnityEngine;

public class HitEffect : MonoBehaviour
{
    public Animator animator;

    private float lifeTime;
    public float lifeDuration = 1f;

    private void OnEnable()
    {
        animator.Play("HitEffect");
        lifeTime = lifeDuration;
    }

    private void Update()
    {
        if (lifeTime > 0f)
            lifeTime -= Time.deltaTime;
        else
            Despawn();
    }

    public void Despawn()
    {
        animator.Play("Hidden");
        PathologicalGames.PoolManager.Pools["Effects"].Despawn(transform);
    }
}
