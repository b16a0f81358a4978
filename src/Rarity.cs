/*
 * Serializable rarity tiers from COMMON to LEGENDARY, numbered zero to three.
 */
using UnityEngine;
[System.Serializable]
public enum Rarity { COMMON, RARE, EPIC, LEGENDARY }
