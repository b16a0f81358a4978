/*
 * Serializable special event kinds, LootFarming or CompetitiveLeaderboard; LootFarming is the
 * default.
 */
using UnityEngine;

[System.Serializable]
public enum SpecialEventType
{
    LootFarming,
    CompetitiveLeaderboard
}
