/*
 * Stores the player's loot as a list of type and quantity pairs in an encrypted local file, and
 * uploads each save to PlayFab when a PlayFab manager exists. Every save raises a transactions
 * counter. On load, the local file is read first; when logged in, a cloud copy with an equal or
 * higher counter then replaces it, and an empty cloud copy causes the local data to be uploaded.
 * Changes go through SaveNewLootData, which adjusts or appends an entry and reports OnUpdateLoot.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

/// <summary>
/// Because this is a struct, an entry read from a List is a copy, so SaveNewLootData replaces
/// entries whole.
/// </summary>
[System.Serializable]
public struct LootData
{
    public Loot lootType;
    public int quantity;

    public LootData(Loot _lootType, int _quantity)
    {
        lootType = _lootType;
        quantity = _quantity;
    }
}

[System.Serializable]
public class LootDataList
{
    /// <summary>
    /// Save counter used to decide whether the local or the cloud copy is newer.
    /// </summary>
    public int transactions;
    public List<LootData> list = new List<LootData>();
}

public class LootDataManager : MonoBehaviour
{
    #region Singleton

    private static LootDataManager _instance;

    public static LootDataManager Instance
    {
        get { return _instance; }
    }

    private void Awake()
    {
        if (_instance == null)
        {
            _instance = this;
        }

        if (_instance != this)
        {
            Destroy(this.gameObject);
        }

        string fileName = "LootSaveData";
        dataPath = Path.Combine(Application.persistentDataPath, fileName);

        InitializeData();
        LoadLootData();
    }
    #endregion
    
    public LootDataList initList;
    private LootDataList activeLootData;

    private string dataPath;

    /// <summary>
    /// When no file exists, saves initList with its list emptied as the first data. The inspector
    /// object itself then becomes activeLootData and has its counter raised.
    /// </summary>
    private void InitializeData()
    {
        if (!File.Exists(dataPath))
        {
            activeLootData = new LootDataList();
            activeLootData.list = new List<LootData>();

            initList.list = new List<LootData>();

            SaveLootData(initList);
        }
    }

    [ContextMenu("Erase Data")]
    public void EraseData()
    {
        string fileName = "LootSaveData";
        dataPath = Path.Combine(Application.persistentDataPath, fileName);
        File.Delete(dataPath);

        activeLootData.list = new List<LootData>();

        InitializeData();

        if (Application.isPlaying)
        {
            InitializeData();
        }
    }

    /// <summary>
    /// Raises transactions on the object passed in before serializing, so both the written and the
    /// uploaded copy carry the new count.
    /// </summary>
    private void SaveLootData(LootDataList newData)
    {
        newData.transactions++;

        string serializedData = JsonUtility.ToJson(newData);
        string encryptedString = Encrypt.EncryptString(serializedData);

        File.WriteAllText(dataPath, encryptedString);
        Debug.Log("Data Write success");

        activeLootData = newData;

        if (PlayFabManager.Instance)
        {
            PlayFabManager.Instance.SaveDataToPlayFab("LootSaveData", encryptedString);
        }
    }

    /// <summary>
    /// When logged in, local data is loaded at once and the cloud result arrives later through
    /// ResolveLoadedData, which may replace it.
    /// </summary>
    public void LoadLootData()
    {
        if (PlayFabManager.loggedIn)
        {
            LoadLocalData();
            PlayFabManager.Instance.LoadDataFromPlayFab("LootSaveData", ResolveLoadedData);
        }
        else
        {
            LoadLocalData();
        }
    }

    void LoadLocalData()
    {
        if (File.Exists(dataPath))
        {
            string encryptedString = File.ReadAllText(dataPath);
            string dataString = Decrypt.DecryptString(encryptedString);

            activeLootData = JsonUtility.FromJson<LootDataList>(dataString);
        }
        else
        {
            Debug.Log("Can't load data");
            return;
        }
    }

    /// <summary>
    /// Equal counts favour the cloud: with local 12 and cloud 12, the cloud copy is kept and saved
    /// back as 13. A cloud copy at 10 against local 12 leaves local data untouched and uploads
    /// nothing.
    /// </summary>
    void ResolveLoadedData(string cloudDataString)
    {
        LootDataList cloudData = new LootDataList();

        if (cloudDataString != string.Empty && cloudDataString != null)
        {
            string dataString = Decrypt.DecryptString(cloudDataString);

            cloudData = JsonUtility.FromJson<LootDataList>(dataString);

            // Check if cloud data is the latest
            if (cloudData.transactions >= activeLootData.transactions)
            {
                Debug.Log("Overriding local save data with cloud data");

                activeLootData = cloudData;
                SaveLootData(cloudData);
            }
        }
        else
        {
            Debug.Log("No Cloud Data");
            SaveLootData(activeLootData);
        }

        // Reported in every branch once the comparison is finished.
        PlayFabManager.Instance.ReportResolution();
    }

    /// <summary>
    /// A positive change adds and a negative one subtracts. A type not yet in the list is appended
    /// with the change as its quantity.
    /// </summary>
    public void SaveNewLootData(Loot _lootType, int _change)
    {
        if (activeLootData == null)
        {
            LoadLootData();
        }

        for (int i = 0; i < activeLootData.list.Count; i++)
        {
            if (activeLootData.list[i].lootType == _lootType)
            {
                // The List indexer returns a copy of the struct, so the entry is rebuilt and
                // assigned back.
                activeLootData.list[i] = new LootData(activeLootData.list[i].lootType, activeLootData.list[i].quantity + _change);
                SaveLootData(activeLootData);
                PlayerActionTracker.Instance.ReportAction(PlayerAction.OnUpdateLoot);
                return;
            }
        }

        // If loot cant be found, append new loot
        activeLootData.list.Add(new LootData() { lootType = _lootType, quantity = _change });
        SaveLootData(activeLootData);
        PlayerActionTracker.Instance.ReportAction(PlayerAction.OnUpdateLoot);
    }

    public LootDataList GetActiveLootData()
    {
        if (activeLootData == null)
        {
            LoadLootData();
        }

        return activeLootData;
    }
    
    /// <summary>
    /// Loot.None returns 0 without loading anything. Otherwise the last matching entry wins, and a
    /// type not in the list gives 0.
    /// </summary>
    public int GetLootQuantity(Loot _lootType)
    {
        if (_lootType == Loot.None)
        {
            return 0;
        }

        if (activeLootData == null)
        {
            LoadLootData();
        }

        int quantity = 0;

        for (int i = 0; i < activeLootData.list.Count; i++)
        {
            if (activeLootData.list[i].lootType == _lootType)
            {
                quantity = activeLootData.list[i].quantity;
            }
        }
        return quantity;
    }

    /// <summary>
    /// Returns true for any nonzero quantity, negative ones included.
    /// </summary>
    public bool HasLoot(Loot _lootType)
    {
        if (GetLootQuantity(_lootType) == 0)
        {
            return false;
        }
        else
        {
            return true;
        }
    }
}
