/*
 * Serializable rule gating a Feature behind a progress or level minimum, with a PromptsDB prompt.
 */
using UnityEngine;
using Google2u;

[System.Serializable]
public struct FeatureLock
{
    public Feature feature;
    public FeatureLockRequirement requirementType;
    public int requirementMinValue;
    public PromptsDB.rowIds prompt;
}
