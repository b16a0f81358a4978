/*
 * Holds three hero parties plus the heroes and missions in progress, saved as encrypted JSON on
 * disk and uploaded to PlayFab. Local data loads first, and a cloud copy with an equal or higher
 * transaction count replaces it. Placeholder slots in party0 are renumbered to EMPTYSLOT plus
 * their index whenever data is loaded locally or a new party is saved.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;

/// <summary>
/// A mission in progress, found by id through GetMissionStartTime.
/// </summary>
[System.Serializable]
public struct ActiveMissionData
{
    public string startTime;
    public int id;
    public float successRate;

    public ActiveMissionData(string _startTime, int _id, float _successRate)
    {
        startTime = _startTime;
        id = _id;
        successRate = _successRate;
    }
}

[System.Serializable]
public struct ActiveMissionHeroData
{
    public string name;
    public int id;

    public ActiveMissionHeroData(string _name, int _id)
    {
        name = _name;
        id = _id;
    }
}

[System.Serializable]
public class PartyData
{
    public int transactions;

    /// <summary>
    /// This field is private and not marked for serialization, so JsonUtility does not save it.
    /// After loading it is 0, which makes party0 the current party.
    /// </summary>
    private int activePartyID;

    public List<string> party0;
    public List<string> party1;
    public List<string> party2;

    public List<ActiveMissionHeroData> heroesInMissionsList;
    public List<ActiveMissionData> activeMissionsList;

    public int GetCurrentPartyID()
    {
        return activePartyID;
    }

    /// <summary>
    /// Any id other than 0, 1 or 2 falls back to party0, and GetPartyList and SetPartyList do the
    /// same.
    /// </summary>
    public List<string> GetCurrentPartyList()
    {
        switch (activePartyID)
        {
            case 0:
                return party0;
            case 1:
                return party1;
            case 2:
                return party2;
            default:
                return party0;
        }
    }

    public List<string> GetPartyList(int id)
    {
        switch (id)
        {
            case 0:
                return party0;
            case 1:
                return party1;
            case 2:
                return party2;
            default:
                return party0;
        }
    }

    public void SetPartyList(int id, List<string> partyList)
    {
        switch (id)
        {
            case 0:
                party0 = partyList;
                break;
            case 1:
                party1 = partyList;
                break;
            case 2:
                party2 = partyList;
                break;
            default:
                party0 = partyList;
                break;
        }
    }

    public void SetCurrentParty(int id)
    {
        activePartyID = id;
    }

    /// <summary>
    /// Returns the start string of the first mission with this id, or an empty string when no such
    /// mission is active.
    /// </summary>
    public string GetMissionStartTime(int missionID)
    {
        for (int i = 0; i < activeMissionsList.Count; i++)
        {
            if(missionID == activeMissionsList[i].id)
            {
                return activeMissionsList[i].startTime;
            }
        }
        return string.Empty;
    }
}

public class PartyDataManager : MonoBehaviour
{
    #region Singleton

    private static PartyDataManager _instance;

    public static PartyDataManager Instance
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

        string fileName = "PartySaveData";
        dataPath = Path.Combine(Application.persistentDataPath, fileName);

        InitializeData();
        LoadPartyData();
    }
    #endregion
    
    private PartyData activePartyData;
    public PartyData initData;

    private string dataPath;

    private void InitializeData()
    {
        if (!File.Exists(dataPath))
        {
            // The JSON round trip makes a copy, so the counter increment and CleanData change the
            // copy rather than the inspector's initData.
            SavePartyData(JsonUtility.FromJson<PartyData>(JsonUtility.ToJson(initData)));
            // CleanData runs after the write, so the first file keeps initData's raw slots;
            // LoadLocalData cleans them again on every load.
            CleanData();
        }
    }

    [ContextMenu("Erase Data")]
    public void EraseData()
    {
        string fileName = "PartySaveData";
        dataPath = Path.Combine(Application.persistentDataPath, fileName);
        File.Delete(dataPath);

        if (Application.isPlaying)
        {
            InitializeData();
        }
    }

    /// <summary>
    /// Raises transactions on the object passed in, writes it encrypted, makes it active and
    /// uploads the same encrypted text when a PlayFab manager exists.
    /// </summary>
    private void SavePartyData(PartyData newData)
    {
        newData.transactions++;

        string serializedData = JsonUtility.ToJson(newData);
        string encryptedString = Encrypt.EncryptString(serializedData);

        File.WriteAllText(dataPath, encryptedString);
        Debug.Log("Data Write success");
        
        activePartyData = newData;

        if (PlayFabManager.Instance)
        {
            PlayFabManager.Instance.SaveDataToPlayFab("PartySaveData", encryptedString);
        }
    }

    /// <summary>
    /// When logged in, local data is loaded at once and the cloud result arrives later through
    /// ResolveLoadedData.
    /// </summary>
    public void LoadPartyData()
    {
        if (PlayFabManager.loggedIn)
        {
            LoadLocalData();
            PlayFabManager.Instance.LoadDataFromPlayFab("PartySaveData", ResolveLoadedData);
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

            activePartyData = JsonUtility.FromJson<PartyData>(dataString);

            CleanData();
        }
        else
        {
            Debug.Log("Can't load data");
            return;
        }
    }

    /// <summary>
    /// Equal counts favour the cloud, which is then saved back with its counter raised. A lower
    /// cloud count leaves local data as it is, and an empty cloud copy causes the local data to be
    /// uploaded.
    /// </summary>
    void ResolveLoadedData(string cloudDataString)
    {
        PartyData cloudData = new PartyData();

        if (cloudDataString != string.Empty && cloudDataString != null)
        {
            string dataString = Decrypt.DecryptString(cloudDataString);

            cloudData = JsonUtility.FromJson<PartyData>(dataString);

            // Check if cloud data is the latest
            if (cloudData.transactions >= activePartyData.transactions)
            {
                Debug.Log("Overriding local save data with cloud data");

                activePartyData = cloudData;
                SavePartyData(cloudData);
            }
        }
        else
        {
            Debug.Log("No Cloud Data");
            SavePartyData(activePartyData);
        }

        PlayFabManager.Instance.ReportResolution();
    }
    
    /// <summary>
    /// Takes the caller's object as the active data, renumbers its placeholder slots and saves it,
    /// which also raises its transactions.
    /// </summary>
    public void SaveNewParty(PartyData newData)
    {
        if (activePartyData == null)
        {
            LoadPartyData();
        }

        activePartyData = newData;

        CleanData();

        SavePartyData(activePartyData);
    }

    /// <summary>
    /// Only party0 is touched: ["", "x", "EMPTYSLOT0"] becomes ["EMPTYSLOT0", "x", "EMPTYSLOT2"],
    /// so each placeholder carries its own slot number.
    /// </summary>
    private void CleanData()
    {
        for (int i = 0; i < activePartyData.party0.Count; i++)
        {
            if(activePartyData.party0[i] == string.Empty)
            {
                activePartyData.party0[i] = "EMPTYSLOT" + i;
            }
            else if (activePartyData.party0[i].Contains("EMPTYSLOT"))
            {
                activePartyData.party0[i] = "EMPTYSLOT" + i;
            }
        }
    }

    public PartyData GetActivePartyData()
    {
        if (activePartyData == null)
        {
            LoadPartyData();
        }

        return activePartyData;
    }

    /// <summary>
    /// Counts real heroes in the first three slots of party0 only, whichever party is current, so
    /// party0 needs at least three entries.
    /// </summary>
    public int totalHeroesInParty
    {
        get
        {
            int total = 0;
            
            for (int i = 0; i < 3; i++)
            {
                if (activePartyData.party0[i] != string.Empty && !activePartyData.party0[i].Contains("EMPTYSLOT"))
                {
                    total++;
                }
            }

            return total;
        }
    }
}
