/*
 * Stores, for each chapter and level, the time a quick loot last happened, as a string in
 * PlayerPrefs under a QLCD_C{chapter}L{level} key, converted through TimeTools. The same Awake
 * singleton pattern keeps the manager unique. QuickLootTimeData and QuickLootCooldown are
 * serializable containers that the manager's methods do not use.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

[System.Serializable]
public class QuickLootTimeData
{
    public int transactions;
    public List<QuickLootCooldown> quickLootCooldowns = new List<QuickLootCooldown>();

}

[System.Serializable]
public class QuickLootCooldown
{
    public List<string> eventTime;
}

public class QuickLootTimeDataManager : MonoBehaviour
{
    #region variable Declaration   
    static QuickLootTimeDataManager _instance;
    #endregion

    #region Properties
    public static QuickLootTimeDataManager Instance
    {
        get
        {
            return _instance;
        }
    }
    #endregion

    #region Unity Defaults
    void Awake()
    {
        if (_instance == null)
        {
            _instance = this;
        }

        if (_instance != this)
        {
            Destroy(this.gameObject);
        }
    }
    #endregion

    #region Data Methods
    /// <summary>
    /// Function to save the time when a quick loot occured
    /// </summary>
    /// <param name="newEventTime">Date Time when the LootStop occured</param>
    public void SaveQuickLootCooldown(DateTime newEventTime, int chapterIndex, int levelIndex)
    {
        // Keys are per level, so each level keeps its own latest time.
        string key = string.Format("QLCD_C{0}L{1}", chapterIndex, levelIndex);
        PlayerPrefs.SetString(key, TimeTools.ConvertDateTimeToString(newEventTime));
    }

    public DateTime GetQuickLootCooldownForLevel(int chapterIndex, int levelIndex)
    {
        string key = string.Format("QLCD_C{0}L{1}", chapterIndex, levelIndex);
        if (PlayerPrefs.HasKey(key))
        {
            return TimeTools.ConvertStringToDateTime(PlayerPrefs.GetString(key));
        }
        // With no saved entry, the method returns a fixed fallback DateTime rather than throwing.
        return new DateTime(1987,1,1);
    }
    #endregion
}
