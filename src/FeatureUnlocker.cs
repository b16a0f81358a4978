using System.Collections.Generic;
using Google2u;
using UnityEngine;
 
 public enum FeatureLockRequirement
 {
     Progress,
     Level
 }
 public enum Feature
 {
     Speedrun,
     PvpArena,
     DailyBonus,
     Hall,
     Loot,
     Balls,
     Trivia
 }
 
 [System.Serializable]
 public class FeatureLock
 {
     public Feature feature;
     public FeatureLockRequirement requirementType;
     public int requirementMinValue;
     public Google2u.PromptsDB.rowIds prompt;
 }
 
 [System.Serializable]
 public class FeatureLockData : ScriptableObject
 {
     public List<FeatureLock> featureLocks;
 }
