/*
 * Shows a shield's remaining value on a pooled label placed at its owner's position, and returns
 * itself to the Effects pool when done.
 */
using UnityEngine.UI;
using PathologicalGames;

public class Shield : UnityEngine.MonoBehaviour
{
    public Text shieldValueLabel;

    public void InitializeShield(UnityEngine.Transform parent, int shieldValue)
    {
        // Copies the position only; the shield is not parented here.
        transform.position = parent.position;
        shieldValueLabel.text = shieldValue.ToString();
    }

    public void UpdateShield(int shieldValue)
    {
        shieldValueLabel.text = shieldValue.ToString();
    }

    public void DespawnShield()
    {
        PoolManager.Pools["Effects"].Despawn(transform);
    }
}
