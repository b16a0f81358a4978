/*
 * Serializable status effects, mostly up and down pairs for attack, speed, defense and four
 * elemental resistances.
 */
using UnityEngine;

[System.Serializable]
public enum StatusEffect
{
    /// <summary>
    /// NONE is first, so an unset field means no status effect.
    /// </summary>
    NONE,
    ATTACK_UP,
    ATTACK_DOWN,
    ATTACK_SPEED_UP,
    ATTACK_SPEED_DOWN,
    DEFENSE_UP,
    DEFENSE_DOWN,
    BURN_RESIST_UP,
    BURN_RESIST_DOWN,
    CRYO_RESIST_UP,
    CRYO_RESIST_DOWN,
    SHOCK_RESIST_UP,
    SHOCK_RESIST_DOWN,
    ACID_RESIST_UP,
    ACID_RESIST_DOWN,
    STASIS,
    HACK,
    DECAY,
    PANIC,
    SHIELD
}
