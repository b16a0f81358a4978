/*
 * Defines the data carried by one hit. HitData bundles the hit value, intent and color with
 * per-element and per-faction bonuses and status lists. AddBonuses adds to those bonuses.
 */
using System.Collections.Generic;

/// <summary>
/// As a struct, HitData is copied on assignment, so AddBonuses on a copy leaves the original
/// unchanged; the status lists stay null until assigned.
/// </summary>
public struct HitData
{
    public int hitValue;   //Outcoming damage or heal value (AttackPower * EnergyBonus * BonusMultiplier) -> (healValue)
                           //Incoming raw damage
    public ActionIntent actionIntent;
    public ColorType colorType;

    public int burnBonus;   //Plus or minus burn value for Actions/Checking for burn value on Hit
    public int cryoBonus;
    public int shockBonus;
    public int acidBonus;
    public int puffBonus;
    public int pirateBonus;
    public int cyboidBonus;
    public int nomnerBonus;

    public bool scalableDamage;
    public bool reportTotalDamage;

    public List<StatusEffect> applyStates;
    public List<StatusEffect> nullifyStates;


    /// <summary>
    /// Adds rather than replaces, so several sources can stack bonuses on one hit, and negative
    /// values reduce them.
    /// </summary>
    public void AddBonuses(int burn, int cryo, int shock, int acid, int puff, int pirate, int cyboid, int nomner)
    {
        burnBonus += burn;
        cryoBonus += cryo;
        shockBonus += shock;
        acidBonus += acid;
        puffBonus += puff;

        pirateBonus += pirate;
        cyboidBonus += cyboid;
        nomnerBonus += nomner;
    }
}
