/*
 * Keeps the player's tech upgrade progress for the Life, Boom and Plasma lines and answers lookups
 * about each tier's power, costs, icon, name and description. Progress lives in one TechSaveData
 * held in activeTechData, and every change goes through SaveTechData, which turns it into JSON,
 * encrypts it, overwrites the file under persistentDataPath and, when a PlayFabManager exists,
 * uploads the same string. Awake seeds the file from initData on first run, then LoadTechData
 * reads that file and, when logged in, also asks PlayFab and lets ResolveLoadedData keep the copy
 * with the greater totalProgress. Static tier tables come from the three TechData fields, and
 * display text comes from sheet rows indexed by GameManager.language.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.U2D;
using System.IO;
using Google2u;

public class TechDataManager : MonoBehaviour
{
    /// <summary>
    /// Holds the tier icons that GetIcon looks up by built names such as T2B.
    /// </summary>
    [SerializeField] private SpriteAtlas atlas;

    /// <summary>
    /// Static tier tables per tech line: tiers are indexed by tierIndex, and each tier's power and
    /// cost lists are indexed by level minus one.
    /// </summary>
    public TechData lifeTechData;
    public TechData boomTechData;
    public TechData plasmaTechData;

    /// <summary>
    /// Current progress: the level of each tier and the selected tier per line. Every getter reads
    /// it and every setter writes through SaveTechData, so it has to be set before any lookup.
    /// </summary>
    private TechSaveData activeTechData;
    /// <summary>
    /// Default progress that is written to disk the first time no save file exists.
    /// </summary>
    public TechSaveData initData;

    /// <summary>
    /// Full path of the encrypted save file, set in Awake and rebuilt in EraseData.
    /// </summary>
    private string dataPath;
    private static TechDataManager _instance;

    //The number of power values in a tier is the max techlevel
    public int maxTechLevel => lifeTechData.tiers[0].power.Count;

    public static TechDataManager Instance { get { return _instance; } }

    #region UnityMethods
    private void Awake()
    {
        // The first instance becomes the singleton, and a later duplicate destroys its GameObject.
        if (_instance == null)
        {
            _instance = this;
        }
        else if (_instance != this)
        {
            Destroy(gameObject);
        }

        // The same name is used as the PlayFab key in SaveTechData and LoadTechData.
        string filename = "TechSaveData";
        dataPath = Path.Combine(Application.persistentDataPath, filename);

        // The order matters: the file has to exist before LoadTechData may read it locally.
        InitializeData();
        LoadTechData();
    }
    #endregion

    #region TechLibrary
    /// <summary>
    /// Creates Data file for save (IF IT DOESN'T EXIST ALREADY)
    /// </summary>
    private void InitializeData()
    {
        // Only a missing file leads to this write, so an existing save is never overwritten here.
        // SaveTechData also makes initData the active data and uploads it when a PlayFabManager is
        // present.
        if (!System.IO.File.Exists(dataPath))
        {
            SaveTechData(JsonUtility.FromJson<TechSaveData>(JsonUtility.ToJson(initData)));
        }
    }

    /// <summary>
    /// This can run from the Inspector outside play mode, where Awake has not set dataPath, which
    /// is why the path is rebuilt here.
    /// </summary>
    [ContextMenu("Erase Data")]
    public void EraseData()
    {
        string filename = "TechSaveData";
        dataPath = Path.Combine(Application.persistentDataPath, filename);
        // File.Delete does nothing when the file is already gone.
        System.IO.File.Delete(dataPath);

        //If the application is playing the game, it will initialize a new save
        if (Application.isPlaying)
            InitializeData();
    }

    /// <summary>
    /// Converts TechSaveData into json and encrypts it. Then it sets the current active data to the new data and saves it in playfab
    /// </summary>
    private void SaveTechData(TechSaveData newData)
    {
        //Get Json and Encrypt the string
        string saveDataJson = JsonUtility.ToJson(newData);
        // The same encrypted string goes to disk and to PlayFab, so both copies are read back
        // through Decrypt.DecryptString.
        string encryptedString = Encrypt.EncryptString(saveDataJson);
        //create or overwrite file at dataPath
        File.WriteAllText(dataPath, encryptedString);
        // activeTechData now refers to newData itself, so later edits made through activeTechData
        // change that object.
        activeTechData = newData;
        //save data in cloud also, if the playfab manager is in a scene
        if (PlayFabManager.Instance)
        {
            PlayFabManager.Instance.SaveDataToPlayFab("TechSaveData", encryptedString);
        }
    }

    /// <summary>
    /// Loads local data and, when logged in, also attempts to load data from playfab
    /// </summary>
    public void LoadTechData()
    {
        // When logged in, the local file is read first. ResolveLoadedData receives the cloud
        // string later and compares it with whatever activeTechData holds at that moment.
        if (PlayFabManager.loggedIn)
        {
            LoadLocalData();
            PlayFabManager.Instance.LoadDataFromPlayFab("TechSaveData", ResolveLoadedData);
        }
        else
        {
            LoadLocalData();
        }
    }

    private void LoadLocalData()
    {
        if (System.IO.File.Exists(dataPath))
        {
            // JsonUtility can only parse this if Decrypt.DecryptString reverses
            // Encrypt.EncryptString.
            string encryptedDataString = File.ReadAllText(dataPath);
            string decryptedJsonString = Decrypt.DecryptString(encryptedDataString);
            activeTechData = JsonUtility.FromJson<TechSaveData>(decryptedJsonString);
        }
        else
        {
            // A missing file leaves activeTechData as it was.
            Debug.Log("Can't load data");
            return;
        }
    }

    /// <summary>
    /// Determines if local data or cloud data is the newest and applies it, while also resaving data again, if necessary.
    /// </summary>
    private void ResolveLoadedData(string cloudDataString)
    {
        // This stays a fresh default object when the cloud string is null or empty.
        TechSaveData cloudSaveData = new TechSaveData();

        /* if the cloud has techsave data */
        if (cloudDataString != string.Empty && cloudDataString != null)
        {
            //decrypt cloud data
            string decryptedJsonString = Decrypt.DecryptString(cloudDataString);
            //create techSaveData from cloud
            cloudSaveData = JsonUtility.FromJson<TechSaveData>(decryptedJsonString);
            /* if the cloud has a higher score than the player, the cloud data will be forced onto the player */
            if (cloudSaveData.totalProgress >= activeTechData.totalProgress)
            {
                // Ties go to the cloud, so a totalProgress of 12 against 12 still replaces local
                // data, and SaveTechData rewrites the file and uploads it again. When local
                // progress is higher, nothing is saved in this method and the local data stays
                // active.
                Debug.Log("Overriding local save data with cloud data");
                activeTechData = cloudSaveData;
                SaveTechData(cloudSaveData);
            }
        }
        /* if cloud has no data, save current local data to cloud */
        else
        {
            // An empty cloud record is filled with the current local data.
            Debug.Log("No Cloud Data");
            SaveTechData(activeTechData);
        }

        //in all circumstances notify of save data resolves
        PlayFabManager.Instance.ReportResolution();
    }
    #endregion

    /// <summary>
    /// Increments a tech level, caps at lvl 20 and saves the data
    /// </summary>
    /// <param name="_techType">What type of Tech</param>
    /// <param name="_tierIndex">What level of tech. Starts at 0</param>
    public void LevelUpAndSaveData(TechType _techType, int _tierIndex)
    {
        switch (_techType)
        {
            case TechType.LIFE:
                // The clamp keeps levels within 0 to 20, so level 20 plus one stays 20 and the
                // save still runs. _tierIndex has to be a valid index into the level list.
                activeTechData.lifeTechLevels[_tierIndex] = Mathf.Clamp(activeTechData.lifeTechLevels[_tierIndex] + 1, 0, 20);
                break;
            case TechType.BOOM:
                activeTechData.boomTechLevels[_tierIndex] = Mathf.Clamp(activeTechData.boomTechLevels[_tierIndex] + 1, 0, 20);
                break;
            case TechType.PLASMA:
                activeTechData.plasmaTechLevels[_tierIndex] = Mathf.Clamp(activeTechData.plasmaTechLevels[_tierIndex] + 1, 0, 20);
                break;
        }
        SaveTechData(activeTechData);
    }

    /// <summary>
    /// Stores which tier is in use for a line. The value is not checked against the tier tables
    /// before it is saved.
    /// </summary>
    public void SetSelectionAndSaveData(TechType _techType, int _tierIndex)
    {
        switch (_techType)
        {
            case TechType.LIFE:
                activeTechData.selectedLifeTechTierIndex = _tierIndex;
                break;
            case TechType.BOOM:
                activeTechData.selectedBoomTechTierIndex = _tierIndex;
                break;
            case TechType.PLASMA:
                activeTechData.selectedPlasmaTechTierIndex = _tierIndex;
                break;
        }
        SaveTechData(activeTechData);
    }

    public int GetSelectedTechTier(TechType techType)
    {
        // Falls back to tier 0 for any TechType outside the three handled cases.
        int selectedTier = 0;
        switch (techType)
        {
            case TechType.LIFE:
                selectedTier = activeTechData.selectedLifeTechTierIndex;
                break;
            case TechType.BOOM:
                selectedTier = activeTechData.selectedBoomTechTierIndex;
                break;
            case TechType.PLASMA:
                selectedTier = activeTechData.selectedPlasmaTechTierIndex;
                break;
        }
        return selectedTier;
    }

    /// <summary>
    /// Returns the current level from 0-20;
    /// </summary>
    /// <param name="tierIndex">tier Index 0 through 4</param>
    /// <param name="techType">which tech it is</param>
    public int GetCurrentLevel(int tierIndex, TechType techType)
    {
        // Reads the saved level list for the line, so the result is within 0 to 20 as long as
        // levels only change through LevelUpAndSaveData.
        int techLvl = 0;
        switch (techType)
        {
            case TechType.LIFE:
                techLvl = activeTechData.lifeTechLevels[tierIndex];
                break;
            case TechType.BOOM:
                techLvl = activeTechData.boomTechLevels[tierIndex];
                break;
            case TechType.PLASMA:
                techLvl = activeTechData.plasmaTechLevels[tierIndex];
                break;
        }
        return techLvl;
    }
    
    /// <summary>
    /// returns Raw Power value. does not take into account perks or abilities
    /// </summary>
    /// <param name="tierIndex"></param>
    /// <param name="techType"></param>
    /// <param name="level">1-20</param>
    /// <returns></returns>
    public int GetRawPowerValue(int tierIndex, TechType techType, int level)
    {
        int rawPowerValue = 0;
        // Levels start at 1, so level 1 reads power[0] and level 20 reads power[19].
        int techLevelModifier = level - 1;
        switch (techType)
        {
            case TechType.LIFE:
                rawPowerValue = lifeTechData.tiers[tierIndex].power[techLevelModifier];
                break;
            case TechType.BOOM:
                rawPowerValue = boomTechData.tiers[tierIndex].power[techLevelModifier];
                break;
            case TechType.PLASMA:
                rawPowerValue = plasmaTechData.tiers[tierIndex].power[techLevelModifier];
                break;
        }
        return rawPowerValue;
    }

    /// <summary>
    /// Returns the type of vitamin needed for an upgrade
    /// </summary>
    /// <param name="tierIndex"></param>
    /// <param name="techType"></param>
    /// <param name="lootIndex">Which vitamin on the chart? Loot 0 or Loot 1</param>
    public Loot GetLootRequired(int tierIndex, TechType techType, int lootIndex)
    {
        // Loot.None is returned for an unknown lootIndex or TechType.
        Loot lootType = Loot.None;
        if (lootIndex == 0)
        {
            switch (techType)
            {
                case TechType.LIFE:
                    lootType = lifeTechData.tiers[tierIndex].loot0;
                    break;
                case TechType.BOOM:
                    lootType = boomTechData.tiers[tierIndex].loot0;
                    break;
                case TechType.PLASMA:
                    lootType = plasmaTechData.tiers[tierIndex].loot0;
                    break;
            }
        }
        else if (lootIndex == 1)
        {
            switch (techType)
            {
                case TechType.LIFE:
                    lootType = lifeTechData.tiers[tierIndex].loot1;
                    break;
                case TechType.BOOM:
                    lootType = boomTechData.tiers[tierIndex].loot1;
                    break;
                case TechType.PLASMA:
                    lootType = plasmaTechData.tiers[tierIndex].loot1;
                    break;
            }
        }
        else
        {
            Debug.LogWarning("No such loot index exists");
        }
        return lootType;
    }

    /// <summary>
    /// Returns the cost (vitamin count) of a vitamin type for that level
    /// </summary>
    /// <param name="tierIndex"></param>
    /// <param name="techType"></param>
    /// <param name="level">Starts with 1</param>
    /// <param name="lootIndex">Which vitamin on the chart? Loot 0 or Loot 1</param>
    public int GetLootCost(int tierIndex, TechType techType, int level, int lootIndex)
    {
        int lootCost = 0;
        // Levels above 20 return 0, for example when the cost for level 21 is asked for after the
        // last upgrade.
        if (level <= 20)
        {
            // Level 1 reads the first entry of the cost list for the chosen loot.
            int techLevelModifier = level - 1;
            if (lootIndex == 0)
            {
                switch (techType)
                {
                    case TechType.LIFE:
                        lootCost = lifeTechData.tiers[tierIndex].loot0Cost[techLevelModifier];
                        break;
                    case TechType.BOOM:
                        lootCost = boomTechData.tiers[tierIndex].loot0Cost[techLevelModifier];
                        break;
                    case TechType.PLASMA:
                        lootCost = plasmaTechData.tiers[tierIndex].loot0Cost[techLevelModifier];
                        break;
                }
            }
            else if (lootIndex == 1)
            {
                switch (techType)
                {
                    case TechType.LIFE:
                        lootCost = lifeTechData.tiers[tierIndex].loot1Cost[techLevelModifier];
                        break;
                    case TechType.BOOM:
                        lootCost = boomTechData.tiers[tierIndex].loot1Cost[techLevelModifier];
                        break;
                    case TechType.PLASMA:
                        lootCost = plasmaTechData.tiers[tierIndex].loot1Cost[techLevelModifier];
                        break;
                }
            }
            else
            {
                Debug.LogWarning("No such loot index exists");
            }
        }
        return lootCost;
    }

    /// <summary>
    /// Returns the Hex cost needed to complete an upgrade level, 0 if it's already max
    /// </summary>
    /// <param name="tierIndex"></param>
    /// <param name="techType"></param>
    /// <param name="level">Starts with 1</param>
    public int GetHexCost(int tierIndex, TechType techType, int level)
    {
        int hexCost = 0;
        // As with loot costs, level 21 yields 0 and level 1 reads hexCoinCost[0].
        if (level <= 20)
        {
            int techLevelModifier = level - 1;
            switch (techType)
            {
                case TechType.LIFE:
                    hexCost = lifeTechData.tiers[tierIndex].hexCoinCost[techLevelModifier];
                    break;
                case TechType.BOOM:
                    hexCost = boomTechData.tiers[tierIndex].hexCoinCost[techLevelModifier];
                    break;
                case TechType.PLASMA:
                    hexCost = plasmaTechData.tiers[tierIndex].hexCoinCost[techLevelModifier];
                    break;
            }
        }
        return hexCost;
    }

    /// <summary>
    /// Returns sprite icon for the specific tech tier/type
    /// </summary>
    public Sprite GetIcon(int tierIndex, TechType techType)
    {
        // The name is T, then the tier index, then B, L or P, so tier 2 Boom asks the atlas for
        // T2B. An unknown type asks for an empty name.
        string atlasSpriteString = string.Empty;
        switch (techType)
        {
            case TechType.BOOM:
                atlasSpriteString = string.Format("T{0}B", tierIndex);
                break;
            case TechType.LIFE:
                atlasSpriteString = string.Format("T{0}L", tierIndex);
                break;
            case TechType.PLASMA:
                atlasSpriteString = string.Format("T{0}P", tierIndex);
                break;
        }
        return atlas.GetSprite(atlasSpriteString);
    }

    /// <summary>
    /// Returns the display name of the tech by accessing the google sheet information
    /// </summary>
    public string GetDisplayName(int tierIndex, TechType techType)
    {
        // This default row is used when techType matches no case.
        TechDB.rowIds techNameId = TechDB.rowIds.T1Life;
        switch (techType)
        {
            case TechType.LIFE:
                techNameId = lifeTechData.tiers[tierIndex].name;
                break;
            case TechType.BOOM:
                techNameId = boomTechData.tiers[tierIndex].name;
                break;
            case TechType.PLASMA:
                techNameId = plasmaTechData.tiers[tierIndex].name;
                break;
        }
        // GameManager.language picks the column of the row, so the same row gives the name in the
        // current language.
        return TechDB.Instance.GetRow(techNameId).GetStringDataByIndex(GameManager.language);
    }

    /// <summary>
    /// Combines the selected tier, its saved level and the max-level bonus into the value that
    /// block actions use as their effect strength.
    /// </summary>
    public float GetSelectedTechTotalPower(TechType techType)
    {
        //get the tier index and level of the "CURRENT" selected
        int tierIndex = GetSelectedTechTier(techType);
        int powerLevel = GetCurrentLevel(tierIndex, techType);

        // Raw power is scaled by the max-level bonus: a raw value of 50 with a bonus of 0.4 gives
        // 50 × 1.4 = 70.
        float powerValue = (GetRawPowerValue(tierIndex, techType, powerLevel)) * (1 + GetTotalTechBonusPercentage(techType));
        return powerValue;
    }

    /// <summary>
    /// Gets the percentage of all max level +20% techs of the specified tech type. I.e. there is a T1-4 Boom, so T1-4 Boom all 20% adds together to give a 80% bonus
    /// </summary>
    /// <param name="techType"></param>
    /// <returns></returns>
    public float GetTotalTechBonusPercentage(TechType techType)
    {
        float techBonusPercentage = 0;

        // Points at the live list inside activeTechData, which the loop only reads.
        List<int> activeTechLevelsList = new List<int>();
        switch(techType)
        {
            case TechType.LIFE:
                activeTechLevelsList = activeTechData.lifeTechLevels;
                break;
            case TechType.PLASMA:
                activeTechLevelsList = activeTechData.plasmaTechLevels;
                break;
            case TechType.BOOM:
                activeTechLevelsList = activeTechData.boomTechLevels;
                break;
            default:
                Debug.Log("Not a TechType");
                break;
        }

        for(int i = 0; i < activeTechLevelsList.Count; i++)
        {
            // Only tiers at exactly maxTechLevel count, and maxTechLevel is the power count of
            // Life tier 0, applied to all three lines. Three maxed tiers with a
            // techBonusPerMaxLevel of 0.2 give 0.6.
            if(activeTechLevelsList[i] == maxTechLevel)
            {
                techBonusPercentage += GameSettings.techBonusPerMaxLevel;
            }
        }

        return techBonusPercentage;
    }

    public string GetTechDescription(TechType techType, int tierIndex)
    {
        string techDescriptionString = string.Empty;
        TechDescriptionDB.rowIds techDescId1 = TechDescriptionDB.rowIds.Null;
        TechDescriptionDB.rowIds techDescId2 = TechDescriptionDB.rowIds.Null;
        switch (techType)
        {
            case TechType.BOOM:
                techDescId1 = boomTechData.tiers[tierIndex].descript1;
                techDescId2 = boomTechData.tiers[tierIndex].descript2;
                break;
            case TechType.LIFE:
                techDescId1 = lifeTechData.tiers[tierIndex].descript1;
                techDescId2 = lifeTechData.tiers[tierIndex].descript2;
                break;
            case TechType.PLASMA:
                techDescId1 = plasmaTechData.tiers[tierIndex].descript1;
                techDescId2 = plasmaTechData.tiers[tierIndex].descript2;
                break;
        }
        //add white space to the effects section of the techdescription
        if (techDescId1 != TechDescriptionDB.rowIds.Null)
        {
            // A row id equal to 0 is skipped, and each description that is present gets a trailing
            // space.
            techDescriptionString = TechDescriptionDB.Instance.GetRow(techDescId1).GetStringDataByIndex(GameManager.language) + " ";
        }
        if (techDescId2 != TechDescriptionDB.rowIds.Null)
        {
            // Appends to any first text, so either description may be absent on its own. Two
            // present descriptions give the first, a space, the second and a space.
            techDescriptionString = techDescriptionString + TechDescriptionDB.Instance.GetRow(techDescId2).GetStringDataByIndex(GameManager.language) + " ";
        }
        return techDescriptionString;
    }
}
