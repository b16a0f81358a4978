/*
 * Represents a player war pod in combat. It starts with a fresh copy of its character stats and
 * zero energy, and it gains energy on each hit taken. It reports health and super energy to shared
 * managers, and shields absorb damage before the health meter sees it. Destroy hides the pod
 * behind an explosion and Revive shows it again. Tapping the pod in the Game scene opens its hero
 * card, which SetHeroCard must have set first.
 */
using UnityEngine;
using PathologicalGames;
using UnityEngine.SceneManagement;

public class WarPod : CombatCharacter
{
    HeroCard heroCard;

    public override void InitializeStats(Character _characterData, int _level)
    {
        characterData = _characterData;
        // Works on a clone so that combat changes leave the source character data untouched.
        combatData = characterData.CloneCharacter();
        combatData.energy = 0;
    }

    public void SetHeroCard(HeroCard h)
    {
        heroCard = h;
    }

    public override void Attack()
    {
        base.Attack();
    }

    public override void SuperAttack()
    {
        // Skips the cascade turn and records this pod as the last active one before the base class
        // runs the super.
        SpawnManager.Instance.SkipCascadeTurn();
        CombatManager.Instance.SetLastActiveWarPod(this);

        base.SuperAttack();
    }

    public override void UpdateHealthRenderer(int damageDelta)
    {
        // Negative deltas are damage; the shield block is applied first, so only the remainder
        // reaches the meter.
        if (damageDelta < 0 && HasStatusEffect(StatusEffect.SHIELD))
        {
            damageDelta = CalculateShieldBlock(damageDelta);
        }

        HealthMeterManager.Instance.UpdateHealth(damageDelta);

    }

    public override void UpdateSuperRenderer(float energyAmount)
    {
        CharacterSuperManager.Instance.UpdateSuperRenderer(energyAmount, this);
    }

    public override void TakeHit(HitData hitData)
    {
        base.TakeHit(hitData);

        // Energy is added after the base handling, the same amount per hit whatever its size.
        AddEnergy(GameSettings.energyGainPerDamage);
    }

    public override void Destroy()
    {
        Transform explosion = PoolManager.Pools["Effects"].Spawn("Explosion", root.position, Quaternion.identity);
        explosion.GetComponent<Explosion>().SetupExplosion(deathExplosionSize);

        ScreenFlashManager.Instance.FlashRed();

        // Hides the root rather than destroying it, so Revive can show it again.
        root.gameObject.SetActive(false);
    }

    public override void Revive()
    {
        root.gameObject.SetActive(true);
        flasher.Flash();
    }

    void OnMouseUpAsButton()
    {
        // Ignores taps outside the Game scene, while a dialog is open, or while the player
        // controller is not ready.
        if (SceneManager.GetActiveScene().name != "Game"
            || DialogMenu.Instance.isActiveAndEnabled
            || !PlayerController.Instance.isActiveAndReady
        )
        {
            return;
        }

        AudioManager.Instance.Play("event:/UI/Confirm");

        heroCard.ExamineCard();
    }
}
