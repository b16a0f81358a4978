/*
 * Keeps the player's owned-character records (name, level, card quantity, unlocked flag) in memory
 * and in a file under persistentDataPath, and builds full Character stat objects from them. Start
 * sets the file path, seeds the file from initialEntityData on first run, then loads the local
 * file. When the player is logged in, it also asks PlayFab for the cloud copy and keeps whichever
 * has more total levels, or more total cards on a tie. Every save rewrites the whole list, passes
 * it through Encrypt.EncryptString, writes it to disk and sends the same string to PlayFab when a
 * PlayFabManager exists.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;

public class CharacterDataManager : MonoBehaviour {

    private static CharacterDataManager _instance;
    public static CharacterDataManager Instance { get { return _instance; } }

    public Entity[] initialEntityData;      // Place holder for initial data at minimum

    private string dataPath;                //contains character quantities

    public Character characterDataPreview;

    private EntityDataList entityDataList = new EntityDataList();

    /// <summary>
    /// A second manager destroys its own GameObject, so only the first one is reachable through
    /// Instance.
    /// </summary>
    void Awake() {
        if (_instance == null) {
            _instance = this;
        }
        if (_instance != this) {
            Destroy(gameObject);
        }
    }

    /// <summary>
    /// InitializeData must run after dataPath is set and before LoadEntityData, so that a first
    /// launch has a file to read.
    /// </summary>
    void Start() {
        string fileName = "CharacterSaveData";
        dataPath = Path.Combine(Application.persistentDataPath, fileName);

        InitializeData();
        LoadEntityData();
    }

    void InitializeData() {
        if (!File.Exists(dataPath)) {               //if no file, create a new file and store as initial data
            for (int i = 0; i < initialEntityData.Length; i++) {
                // Each initial entry is round-tripped through JSON, so the saved object is a new
                // Entity rather than the inspector's array element.
                SaveEntityData(JsonUtility.FromJson<Entity>(JsonUtility.ToJson(initialEntityData[i])));
            }
        }
    }

    /// <summary>
    /// Deletes the save file and reseeds it from initialEntityData, but only in play mode; the
    /// in-memory list is left as it was.
    /// </summary>
    [ContextMenu("Erase Data")]
    public void EraseData() {
        string fileName = "CharacterSaveData";
        dataPath = Path.Combine(Application.persistentDataPath, fileName);
        File.Delete(dataPath);

        if (Application.isPlaying) {
            InitializeData();
        }
    }

    [ContextMenu("Recreate From Initial Data")]
    public void RecreateFromInitial() {
        EraseData();
        InitializeData();
    }

    /// <summary>
    /// Inserts or replaces the entry that has newData's name, then writes the whole list. Every
    /// entry with a matching name is replaced, and a name not yet in the list is appended.
    /// </summary>
    public void SaveEntityData(Entity newData) {
        List<Entity> updatedList = new List<Entity>();

        if (File.Exists(dataPath)) {
            // existing file, get existing data and add newData's level to the list
            Debug.Log("Data Exists");

            // This is the same list object as entityDataList.pList, so the replacements below
            // change memory before the write. When the file exists, pList must already be filled
            // by LoadLocalData or an earlier save.
            updatedList = entityDataList.pList;

            // check if entity exists
            bool doesNotExist = true;
            for (int i = 0; i < updatedList.Count; i++) {
                if (updatedList[i].name == newData.name) {
                    updatedList[i] = newData;   // update value
                    doesNotExist = false;
                }
            }

            if (doesNotExist) {     // add new data
                updatedList.Add(newData);
            }
        } else {
            // No exisitng data
            Debug.Log("Create new data");

            // With no file yet, the list restarts from this entry alone, copying only the four
            // Entity fields; this is how the first seeded entry creates the file.
            updatedList.Add(new Entity { name = newData.name, level = newData.level, quantity= newData.quantity, unlocked=newData.unlocked});
        }

        string saveString = JsonUtility.ToJson(new EntityDataList() { pList = updatedList });
        Debug.Log(saveString);

        string encryptedString = Encrypt.EncryptString(saveString);

        File.WriteAllText(dataPath, encryptedString);  // Write to file

        Debug.Log("Data Write success");

        entityDataList.pList = updatedList;

        if(PlayFabManager.Instance) {
            PlayFabManager.Instance.SaveDataToPlayFab("CharacterSaveData", encryptedString);
        }
    }

    /// <summary>
    /// Replaces the in-memory list with newDataList as a whole and persists it the same way
    /// SaveEntityData does.
    /// </summary>
    public void SaveEntityDataList(EntityDataList newDataList) {
        string saveString = JsonUtility.ToJson(newDataList);
        Debug.Log(saveString);

        string encryptedString = Encrypt.EncryptString(saveString);

        File.WriteAllText(dataPath, encryptedString);  // Write to file

        Debug.Log("Data Write success");

        // set entity data list
        entityDataList = newDataList;

        if (PlayFabManager.Instance) {
            PlayFabManager.Instance.SaveDataToPlayFab("CharacterSaveData", encryptedString);
        }
    }

    /// <summary>
    /// The local file is always read first, so entityDataList holds local data when
    /// ResolveLoadedData later compares it with the cloud copy.
    /// </summary>
    public void LoadEntityData() {
        if(PlayFabManager.loggedIn) {
            LoadLocalData();
            PlayFabManager.Instance.LoadDataFromPlayFab("CharacterSaveData", ResolveLoadedData);
        } else {
            LoadLocalData();
        }
    }

    void LoadLocalData() {
        if (File.Exists(dataPath)) {          // not first time playing
            string loadString = File.ReadAllText(dataPath);     // Read file

            string decrytpedString = Decrypt.DecryptString(loadString);

            List<Entity> updatedList = new List<Entity>();
            updatedList = JsonUtility.FromJson<EntityDataList>(decrytpedString).pList;

            entityDataList.pList = updatedList;
        } else {
            Debug.Log("Can't load data");
            return;
        }
    }

    /// <summary>
    /// The cloud copy wins when its totalLevels is higher, or when the levels tie and its
    /// totalQuantities is higher: local 30 levels and 12 cards against cloud 30 and 15 takes the
    /// cloud copy. Otherwise local data stays and is not uploaded. An empty or null cloud string
    /// uploads the local list instead, and ReportResolution is called in every case.
    /// </summary>
    void ResolveLoadedData(string cloudDataString) {
        EntityDataList cloudDataList = new EntityDataList();

        if (cloudDataString != string.Empty && cloudDataString != null) {
            string decrytpedString = Decrypt.DecryptString(cloudDataString);

            cloudDataList = JsonUtility.FromJson<EntityDataList>(decrytpedString);

            if (cloudDataList.totalLevels > entityDataList.totalLevels) {
                Debug.Log("Overriding local save data with cloud data");
                entityDataList = cloudDataList;
                SaveEntityDataList(cloudDataList);
            } else {
                if (cloudDataList.totalLevels == entityDataList.totalLevels) {
                    if (cloudDataList.totalQuantities > entityDataList.totalQuantities) {
                        Debug.Log("Overriding local save data with cloud data");
                        entityDataList = cloudDataList;
                        SaveEntityDataList(cloudDataList);
                    }
                }
            }
        } else {
            Debug.Log("No Cloud Data");
            SaveEntityDataList(entityDataList);
        }

        PlayFabManager.Instance.ReportResolution();
    }

    /// <summary>
    /// Builds a Character from the stat asset at Resources path CharacterData/Stats/&lt;name&gt;. A
    /// level of 0 means use the saved level and quantity, while any other level is used as given
    /// with quantity 0. A null name falls back to "Buddy".
    /// </summary>
    public Character GetCharacterData(string _entityName, int _entityLevel) {
        if(_entityName == null) {
            _entityName = "Buddy";
        }

        int loadedLevel = _entityLevel;
        int loadedQuantity = 0;
        
        if(loadedLevel == 0) {      // Load from save
            loadedLevel = 1;
            loadedQuantity = 0;

            loadedQuantity = GetCharacterQuantity(_entityName);
            loadedLevel = GetCharacterLevel(_entityName);
        }

        // Stat entries are indexed from 0 for level 1. A level past the end of the list uses the
        // last entry, so a saved level of 120 with 100 entries gives the level-100 stats and
        // reports level 100.
        int our_index = loadedLevel-1;

        // load character
        string path;
        path = "CharacterData/Stats/" + _entityName;
        CharacterStats characterArray = Resources.Load(path) as CharacterStats;

        if(characterArray == null) {
            Debug.Log("CharacterData/Stats/" + _entityName + " does not exist");
        }
        
        if(our_index >= characterArray.statList.Count) {
            our_index = characterArray.statList.Count - 1;
        }

        // The entry is cloned so that the caller's changes never reach the shared stat asset.
        Character entityReturned = characterArray.statList[our_index].CloneCharacter();
        entityReturned.name = _entityName;
        entityReturned.level = our_index + 1;
        entityReturned.quantity = loadedQuantity;

        return entityReturned;
    }

    /// <summary>
    /// Adds _quantity cards to an existing entry in place, or creates a level-1 entry that stays
    /// locked.
    /// </summary>
    public void AddHeroCard(Google2u.CharacterNameDB.rowIds _name, int _quantity) {
        string name = _name.ToString();
        Entity tempEntity = GetEntity(name);
        if (tempEntity != null) {
            tempEntity.quantity += _quantity;
            SaveEntityData(tempEntity);
        } else {
            SaveEntityData(new Entity { name = name, level = 1, quantity = _quantity });
        }
    }

    /// <summary>
    /// Sets unlocked on an existing entry or creates a level-1 entry with no cards, then reports
    /// OnUnlockHero with the hero name.
    /// </summary>
    public void UnlockHero(Google2u.CharacterNameDB.rowIds _name) {
        string name = _name.ToString();
        Entity tempEntity = GetEntity(name);
        if (tempEntity != null) {
            tempEntity.unlocked = true;
            SaveEntityData(tempEntity);
        } else {
            SaveEntityData(new Entity { name = name, level = 1, quantity = 0, unlocked=true });
        }

        PlayerActionTracker.Instance.ReportAction(PlayerAction.OnUnlockHero, new string[]{ _name.ToString() });
    }

    /// <summary>
    /// Returns the live list entry for the first matching name, not a copy, so changes to it change
    /// the in-memory data; returns null after logging when no entry matches.
    /// </summary>
    public Entity GetEntity(string _name) {
        for(int i=0; i<entityDataList.pList.Count; i++) {
            if(entityDataList.pList[i].name == _name) {
                return entityDataList.pList[i];
            }
        }

        // Entity not found
        Debug.Log(string.Format("Entity {0} does not exist in player's save data", _name));
        return null;
    }

    /// <summary>
    /// Clamps the saved level to 1..9999, and a missing name also gives 1, which keeps
    /// GetCharacterData's index at 0 or above.
    /// </summary>
    public int GetCharacterLevel(string _name) {
        for(int i=0; i<entityDataList.pList.Count; ++i) {
            if(entityDataList.pList[i].name == _name) {
                return Mathf.Clamp(entityDataList.pList[i].level, 1, 9999);
            }
        }

        // Entity not found, impossible case!
        return 1;
    }

    public int GetCharacterQuantity(string _name) {
        for (int i = 0; i < entityDataList.pList.Count; ++i) {
            if (entityDataList.pList[i].name == _name) {
                return entityDataList.pList[i].quantity;
            }
        }

        // Entity not found
        return 0;
    }
    
    public bool HasCharacter(string _name) {
        for (int i = 0; i < entityDataList.pList.Count; ++i) {
            if (_name == entityDataList.pList[i].name) {
                return true;
            }
        }

        // Entity not found
        return false;
    }

    public bool IsUnlocked(string _name) {
        for (int i = 0; i < entityDataList.pList.Count; ++i) {
            if (_name == entityDataList.pList[i].name) {
                return entityDataList.pList[i].unlocked;
            }
        }

        // Entity not found
        return false;
    }

    /// <summary>
    /// Unlocks every saved entry whose rarity value is at most RARE, refreshes the hero panel only
    /// while the Menu scene is active, and saves the whole list once at the end.
    /// </summary>
    public void UnlockCommonRareEntitiesInPossession() {
        for (int i = 0; i < entityDataList.pList.Count; ++i) {
            if(CharacterDataUtility.Instance.GetCharacterRarity(entityDataList.pList[i].name) <= (int)Rarity.RARE) {
                entityDataList.pList[i].unlocked = true;
            }
        }

        if(SceneManager.GetActiveScene().name == "Menu") {
            HeroPanelManager.Instance.RefreshCollection(RefreshMode.ALL);
        }
        SaveEntityDataList(entityDataList);
    }
}
