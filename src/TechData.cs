/*
 * Holds tech defaults as a list of tiers in a ScriptableObject asset, plus a serializable save
 * struct with a list of levels and a selected tier index for each of the life, boom and plasma
 * tech lines.
 */
using Google2u;
using System;
using System.Collections.Generic;
using UnityEngine;


[Serializable]
public class TechData : ScriptableObject
{
    //Contains defaults
    public List<TierData> tiers = new List<TierData>();
}

[Serializable]
public struct TechSaveData
{
    public List<int> lifeTechLevels;
    public List<int> boomTechLevels;
    public List<int> plasmaTechLevels;

    public int selectedLifeTechTierIndex;
    public int selectedBoomTechTierIndex;
    public int selectedPlasmaTechTierIndex;

    /// <summary>
    /// Adds all tech levels for total progress
    /// </summary>
    public int totalProgress
    {
        get
        {
            // Sums every entry of the three level lists; a null list throws
            // NullReferenceException.
            int prog = 0;
            for (int i = 0; i < lifeTechLevels.Count; i++)
            {
                prog += lifeTechLevels[i];
            }
            for (int i = 0; i < boomTechLevels.Count; i++)
            {
                prog += boomTechLevels[i];
            }
            for (int i = 0; i < plasmaTechLevels.Count; i++)
            {
                prog += plasmaTechLevels[i];
            }
            return prog;
        }
    }
}
