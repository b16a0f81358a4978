/*
 * Defines a mission's static settings: level gate, localized name and description rows, duration,
 * base success rate, four skill levels and rewards. A ScriptableObject holds a list of them.
 * lowestSkillIndex reports which of the four skills has the lowest level.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public struct MissionData
{
    public int id;
    public int levelRequired;
    public Google2u.MissionDB.rowIds missionName;
    public Google2u.MissionDescriptionDB.rowIds missionDescription;
    public double time;
    public float baseSuccessRate;
    public int combatLevel;
    public int intelLevel;
    public int supportLevel;
    public int medicLevel;
    public int expReward;
    public LootData lootReward;
    public int goldReward;

    public int lowestSkillIndex
    {
        get
        {
            // Index order is combat 0, intel 1, support 2, medic 3. The strict comparison sends
            // ties to the earlier skill, so levels 3, 1, 1, 2 give index 1. If every level is
            // 100000 or more, index 0 is returned.
            int[] _skills = new int[4] {
                combatLevel,
                intelLevel,
                supportLevel,
                medicLevel
            };

            int smallest = 100000;
            int index = 0;

            for (int i = 0; i < _skills.Length; i++)
            {
                if(_skills[i] < smallest)
                {
                    smallest = _skills[i];
                    index = i;
                }
            }

            return index;
        }
    }
}

[System.Serializable]
public class MissionDataList : ScriptableObject
{
    public List<MissionData> list = new List<MissionData>();
}
