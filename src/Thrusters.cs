/*
 * Pooled thruster effect. InitializeThrusters shows only the child for the color type, where value
 * n selects entry n minus 1, and restarts a despawnDuration countdown in scaled time. When the
 * countdown ends, the object returns to the Effects pool.
 */
using UnityEngine;

public class Thrusters : MonoBehaviour
{
    public GameObject[]colors;
    float despawnTime;
    public float despawnDuration = 2f;

    public void InitializeThrusters(ColorType _colorType)
    {
        despawnTime = despawnDuration;

        for (int i = 0; i < colors.Length; i++)
            colors[i].SetActive(false);
        colors[(int)_colorType - 1].gameObject.SetActive(true);
    }
    void LateUpdate()
    {
        if (despawnTime > 0f)
            despawnTime -= Time.deltaTime;
        else
            Despawn();
    }

    private void Despawn()
    {
        PathologicalGames.PoolManager.Pools["Effects"].Despawn(transform);
    }
}
