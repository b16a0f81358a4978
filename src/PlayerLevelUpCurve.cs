/*
 * Asset holding per-level experience thresholds and level-up rewards, indexed by level.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class PlayerLevelUpCurve : ScriptableObject
{
    public List<int> expRequired;

    public List<Reward> rewards;

    
}
