/*
 * Tech requirement kinds, HEXCOIN or LOOT; HEXCOIN is the zero default.
 */
using UnityEngine;

public enum TechRequirementType
{
    HEXCOIN,
    LOOT
}
