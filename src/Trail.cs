/*
 * Pooled trail that follows a master transform. InitializeTrail shows the renderer for the color
 * type, where value n uses entry n minus 1, and arms the timer. While the master is active, the
 * trail copies its position. Once the master goes inactive, the trail waits its own trail time so
 * the streak can fade, then hides and returns to the Effects pool.
 */
using UnityEngine;
using PathologicalGames;

public class Trail : MonoBehaviour
{
    Transform master;
    public TrailRenderer[] trailRenderers;
    bool initialized = false;

    float despawnTime;
    float despawnDuration;

    private void OnEnable()
    {
        if (!initialized)
        {
            initialized = true;

            // The first renderer's trail time is read once and sets how long the trail lingers
            // after the master stops.
            despawnDuration = trailRenderers[0].time;
        }
    }

    public void InitializeTrail(Transform _master, ColorType _colorType)
    {
        master = _master;
        despawnTime = despawnDuration;

        DisableAllTrailRenderers();

        trailRenderers[(int)_colorType - 1].gameObject.SetActive(true);
    }

    void LateUpdate()
    {
        if (master)
        {
            if (master.gameObject.activeSelf)
                transform.position = master.position;
            else if (despawnTime > 0f)
                despawnTime -= Time.deltaTime;
            else
                Despawn();
        }
    }

    private void DisableAllTrailRenderers()
    {
        for (int i = 0; i < trailRenderers.Length; i++)
            trailRenderers[i].gameObject.SetActive(false);
    }

    private void Despawn()
    {
        DisableAllTrailRenderers();
        PoolManager.Pools["Effects"].Despawn(transform);
    }
}
