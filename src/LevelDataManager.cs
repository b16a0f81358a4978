/*
 * Defines level configuration assets: a LevelData ScriptableObject holding layout, gameplay mode,
 * chapter position, cost, spawn waves, special-block settings and rewards. It also defines two
 * serializable structs for spawn entries and special-block entries. Each struct stores one level
 * per difficulty and returns the one for a difficulty index. starsAchieved reads saved player
 * stars only for main campaign levels.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
[CreateAssetMenu]
public class LevelData: ScriptableObject
{
    public string notes;
    public int backgroundIndex;
    public LevelType levelType;
    public GamePlayType gamePlayType;
    public int minCascadeBlockSpawn;
    public int maxCascadeBlockSpawn;
    public Google2u.ChapterDB.rowIds chapter;
    public int chapterIndex;
    public int levelIndex;
    public int staminaCost;
    public List<SpawnData> spawnDatas;
    public SpecialBlockData[] specialBlockDatas;
    public bool hasFirstWinRewards;
    public List<Reward> firstWinRewards;
    public List<Reward> rewards;
    public Rarity chestRarity;

    public int starsAchieved
    {
        get
        {
            // A level of any other type reports 3 stars without reading player data.
            if(levelType==LevelType.MainCampaign)
                return PlayerDataManager.Instance.GetPlayerStarsForLevel(chapterIndex,levelIndex);
            else
                return 3;
        }
    }
    
}

[System.Serializable]
public struct SpecialBlockData
{
    public SpecialBlockType specialBlock;
    public float specialBlockChances;
    public int easyLevel;
    public int mediumLevel;
    public int hardLevel;

    public int Level(int difficulty)
    {
        // Difficulty 0 gives easy and 1 gives medium; any other value, such as 2, 5 or -1, falls
        // through to hardLevel.
        if(difficulty==0)
            return easyLevel;
        else if(difficulty==1)
            return mediumLevel;
        else
            return hardLevel;
    }

}

[System.Serializable]
public struct SpawnData
{
    public int wave;
    public SpawnType spawn;
    public ColorBlockType colorBlockList;
    public SpecialBlockType specialBlockList;
    public EnemyType enemyList;
    public int quantity;
    public BlockType blockType;
    public int easyLevel;
    public int mediumLevel;
    public int hardLevel;

    public int Level(int difficulty)
    {
        // Uses the same mapping as SpecialBlockData.Level, so difficulty 2 returns hardLevel.
        if(difficulty==0)
            return easyLevel;
        else if(difficulty==1)
            return mediumLevel;
        else
            return hardLevel;
    }
}
