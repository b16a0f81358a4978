/*
 * Block tile. Its normal Destroy first spawns a SplashOrb at its center, aimed at the last active
 * war pod. HostileExplosion instead takes a third of the total health off the health meter, emits
 * a ripple and goes straight to the base Destroy without an orb.
 */
using UnityEngine;
using PathologicalGames;

public class Block : TileCharacter
{
    public void Charge()
    {
        anim.Play("Charge");
    }

    private void SpawnSplashOrb()
    {
        Transform splashAction = PoolManager.Pools["Attacks"].Spawn("SplashOrb", center.position, Quaternion.identity);
        splashAction.GetComponent<CharacterAction>().InitializeAction(CombatManager.Instance.GetLastActiveWarPod());
    }

    public void HostileExplosion()
    {
		HealthMeterManager.Instance.UpdateHealth((-HealthMeterManager.Instance.GetTotalHealth()/3));
        RippleEffect.Instance.EmitRipple(center.position, DimensionSpace.World);
		base.Destroy();
    }

    public override void Destroy()
    {
        SpawnSplashOrb();
        base.Destroy();
    }
}
