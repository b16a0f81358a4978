using UnityEngine;

/// <summary>
/// The Primary Game Manager where all general information is stored.
/// This is also where you can call for other managers where a Specialized version of the Game Manager is required
/// </summary>
public class GameManager : MonoBehaviour
{
    // Singleton Instance
    private static GameManager _instance;

    //-------------------------------------------------------
    // Properties
    //-------------------------------------------------------
    public static GameManager Instance { get { return _instance; } }

    // Whether the app will show a fixed type of language or not
    public bool overrideLanguage;

    // The language to show when Language Override is disabled
    public int languageOverride;

    public bool debugSuper = false;

    public static int language { get { return PlayerPrefs.GetInt("Language"); } }

    [Header("Current Level Override only works in Editor")]
    [SerializeField]
    private LevelData currentLevelData;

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

        DontDestroyOnLoad(this.gameObject);

        if (overrideLanguage)
        {
            PlayerPrefs.SetInt("Language", languageOverride);
        }

        currentLevelData = null;
    }

    public LevelData GetCurrentLevelData()
    {
        return currentLevelData;
    }

    public void SetLevelData(LevelData levelData)
    {
        currentLevelData = levelData;
    }

    public void ClearLevelData()
    {
        currentLevelData = null;
    }

    public int DeleteAllData()
    {
        Debug.Log("Deleting Local data");
        PlayerPrefs.DeleteAll();
        PlayerPrefs.Save();
		PlayerDataManager.Instance.EraseData ();
		LootDataManager.Instance.EraseData ();
		TechDataManager.Instance.EraseData ();
		CharacterDataManager.Instance.EraseData ();
		PartyDataManager.Instance.EraseData ();
        return 5;
    } 
}
