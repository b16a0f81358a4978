/*
 * Holds the list of chapters as a serializable ScriptableObject asset.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class ChapterData : ScriptableObject
{
    public List<Chapter> chapters;
}
