/*
 * Pooled ring effect. Every enable after an instance's first schedules its return to the Effects
 * pool two seconds later. InitializeColor tints the sprite and its glow from colors, indexed by
 * the color type's numeric value.
 */
using UnityEngine;

public class RingPop : MonoBehaviour
{
    public Color[] colors;
    public SpriteRenderer sprite;
    public SpriteRenderer glowSprite;
    bool initialized = false;

    private void OnEnable()
    {
        if (initialized)
            PathologicalGames.PoolManager.Pools["Effects"].Despawn(transform, 2f);
        else
            initialized = true;
    }

    public void InitializeColor(ColorType colorType)
    {
        sprite.color = colors[(int)colorType];
        glowSprite.color = sprite.color;
    }
}
