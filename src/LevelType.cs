/*
 * Serializable level kinds, MainCampaign or Event; MainCampaign is the zero default.
 */
using UnityEngine;

[System.Serializable]
public enum LevelType { MainCampaign, Event}
