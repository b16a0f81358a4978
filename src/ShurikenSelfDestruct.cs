/*
 * Returns the object to the Effects pool once its particle system has no live particles left.
 */
using UnityEngine;

public class ShurikenSelfDestruct : MonoBehaviour
{

    void Update()
    {
        if(!GetComponent<ParticleSystem>().IsAlive())
            PathologicalGames.PoolManager.Pools["Effects"].Despawn(transform);   
        
    }
}
