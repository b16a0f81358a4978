/*
 * Answers chapter questions from a serialized ChapterData asset through one static instance. It
 * reports whether GameManager's current level is the level that the player's saved progress points
 * to, and returns each chapter's potential loot list.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class ChapterManager : MonoBehaviour
{
    /// <summary>
    /// Pairs levelDatas[j] with minProgress[j] by index. It returns true at the first level whose
    /// minProgress equals the player's progress and whose name matches GameManager's current level.
    /// With progress 4 and the current level stored at minProgress 4, it returns true.
    /// </summary>
    public bool isLatestLevel
    {
        get
        {
            int playerProgress = PlayerDataManager.Instance.GetPlayerProgress();
            for (int i = 0; i < this.chapterData.chapters.Count; i++)
            {
                for (int j = 0; j < this.chapterData.chapters[i].levelDatas.Count; j++)
                {
                    if (this.chapterData.chapters[i].minProgress[j] == playerProgress && this.chapterData.chapters[i].levelDatas[j] != null && this.chapterData.chapters[i].levelDatas[j].name == GameManager.Instance.GetCurrentLevelData().name)
                    {
                        UnityEngine.Debug.Log("Is latest level");
                        return true;
                    }
                }
            }
            return false;
        }
    }

    public static ChapterManager Instance
    {
        get
        {
            return ChapterManager._instance;
        }
    }

    private void Awake()
    {
        if (ChapterManager._instance == null)
        {
            ChapterManager._instance = this;
        }
        if (ChapterManager._instance != this)
        {
            UnityEngine.Object.Destroy(base.gameObject);
        }
    }

    /// <summary>
    /// chapterIndex must index an existing chapter in chapterData.
    /// </summary>
    public List<Loot> GetPotentialLoots(int chapterIndex)
    {
        return this.chapterData.chapters[chapterIndex].potentialLoots;
    }

    [SerializeField]
    private ChapterData chapterData;

    private static ChapterManager _instance;
}
