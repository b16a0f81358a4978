/*
 * Holds the lock entries that FeatureLocker searches by feature.
 */
using System.Collections.Generic;
using Google2u;
using UnityEngine;
 
 [System.Serializable]
 public class FeatureLockData : ScriptableObject
 {
     public List<FeatureLock> featureLocks;
 }
