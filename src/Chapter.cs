/*
 * Groups one chapter's star requirement, levels, boss sprite and possible loot under a ChapterDB
 * row id.
 */
using System.Collections.Generic;
using UnityEngine;
using Google2u;

[System.Serializable]
public struct Chapter
{
    public ChapterDB.rowIds chapterName;
    public int starsRequired;
    public List<int> minProgress;
    public List<LevelData> levelDatas;
    public Sprite bossSprite;
    public List<Loot> potentialLoots;
}
