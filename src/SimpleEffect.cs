/*
 * Every enable after an instance's first schedules its return to the Effects pool after lifeTime
 * seconds.
 */
using UnityEngine;

public class SimpleEffect : MonoBehaviour
{
    bool initialized = false;
    public float lifeTime = 1f;
    private void OnEnable()
    {
        if (initialized)
            PathologicalGames.PoolManager.Pools["Effects"].Despawn(transform, lifeTime);
        else
            initialized = true;
    }
}
