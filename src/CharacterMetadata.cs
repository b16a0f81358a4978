/*
 * Per-character name, rank cap, a list of LootDataList entries and cards needed to unlock.
 */
using System.Collections.Generic;
using UnityEngine;
using Google2u;

[System.Serializable]
public struct CharacterMetadata
{
    public string name;
    public int maxRank;
    public List<LootDataList> rankRequirements;
    public int cardsToUnlock;
}
