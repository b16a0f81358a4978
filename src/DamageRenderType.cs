/*
 * How a damage value is rendered; NORMAL is first and the zero default.
 */
using UnityEngine;

public enum DamageRenderType
{
    NORMAL, CRITICAL, WARNING, HEAL, ENERGYBOOST, ENERGYDRAIN, EFFECTIVE
}
