/*
 * A scene singleton exposes the fields of a GameSettingsData asset as static read-only properties,
 * so any code can read design constants as GameSettings.Name without holding a reference. Every
 * static getter goes through Instance.data on each call, so they work only after Awake has set the
 * instance and the data field has been assigned in the inspector. On Start the component first
 * rescales the screen on tall displays and then restores the frame rate saved under the
 * PowerSaveMode preference. SetFrameRate is also public, so a caller can change the rate later,
 * and the choice is written back for the next launch.
 */
using UnityEngine;
using System.Security.Cryptography;
using Google2u;
using System.Collections.Generic;
/// <summary>
/// Storage container that contains Global Game Settings. These are rules for the game that needs to remain consistent
/// </summary>
public class GameSettings : MonoBehaviour
{
    /// <summary>
    /// The one live instance, claimed by whichever GameSettings runs Awake first.
    /// </summary>
    private static GameSettings _instance;

    /// <summary>
    /// Asset assigned in the inspector; every static property below reads straight from it.
    /// </summary>
    public GameSettingsData data;


    //-------------------------------------------------------
    // Properties
    //-------------------------------------------------------
    public static GameSettings Instance { get { return _instance; } }

    /// <summary>
    /// The first instance registers itself and any later duplicate destroys its whole GameObject.
    /// Unlike GameManager, nothing here calls DontDestroyOnLoad.
    /// </summary>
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
    }

    /// <summary>
    /// Start runs after every Awake in the scene, so the singleton and its data are in place before
    /// these two calls.
    /// </summary>
    private void Start()
    {
        SetResolution();
		InitializeFrameRate ();
    }

    /// <summary>
    /// ContextMenu lets this be run by hand from the component's menu in the inspector.
    /// </summary>
    [ContextMenu("Set Resolution")]
    void SetResolution()
    {
        // Only screens at least data.maxHeight tall are scaled. Example: with maxHeight 1920 and
        // resolutionScaling 0.75, a 1080x2340 screen is set to 810x1755 fullscreen, with each side
        // floored. With the default scaling of 1, the resolution is set to its current size.
        if (Screen.height >= data.maxHeight)
        {
            int width = Mathf.FloorToInt(Screen.width * data.resolutionScaling), height = Mathf.FloorToInt(Screen.height * data.resolutionScaling);
            Screen.SetResolution(width, height, true);            
            Debug.Log(string.Format("Rendering Game at {0}x{1} resolution", width, height));
        }
    }

    void InitializeFrameRate()
    {
        // GetInt returns 0 for a missing key, so a first launch runs at 60fps. Any stored value
        // other than 0 or 1 leaves targetFrameRate as it was.
        if (PlayerPrefs.GetInt("PowerSaveMode") == 0)
        {
            SetFrameRate(60);
        }
        else if (PlayerPrefs.GetInt("PowerSaveMode") == 1)
        {
            SetFrameRate(30);
        }
    }

    /// <summary>
    /// Besides setting the target rate, this saves the mode. Only exactly 60 stores 0, and any
    /// other value stores 1. So SetFrameRate(45) runs at 45 now, but on the next launch
    /// InitializeFrameRate reads 1 and uses 30.
    /// </summary>
    public void SetFrameRate(int fps)
    {
        Application.targetFrameRate = fps;
        int powerSave = 0;
        if (fps == 60)
        {
            powerSave = 0;
            Debug.Log("60fps");
        }
        else
        {
            powerSave = 1;
            Debug.Log("30fps");
        }
        PlayerPrefs.SetInt("PowerSaveMode", powerSave);
    }

    /// <summary>
    /// Joins the three parts with no separator. With app version 1.0.0 and the asset defaults "RC"
    /// and 1, the result is "1.0.0RC1".
    /// </summary>
    public static string versionCode
    {
        get
        {
            //My version code for buils is 1.0.0.RC1 Release Candidate, 1.0.0.P1 Production, 1.0.0 Legacy
            string versionCode = string.Format("{0}{1}{2}", Application.version, Instance.data.releaseBranchCode, Instance.data.releaseCandidate);
            return versionCode;
        }
    }

    public static string appleStorePage { get { return Instance.data.appleStorePage; } }

    public static string googleStorePage { get { return Instance.data.googleStorePage; } }
    
    ///<summary>
    /// Variable can be set from global data. This is update right after the game loads.
    /// </summary>
    public static bool forceEventOn { get {
			return Instance.data.forceEventOn; 
		} }

    ///<summary>
    /// Enables Test Ads Rewards
    /// </summary>
    public static bool useTestAds { get {
			return Instance.data.useTestAds; 
		} }

    /// <summary>
    /// Variable can be set from global data. This is update right after the game loads.
    /// </summary>
    public static string testEventName { get { return Instance.data.testEventName; } }

    /// <summary>
    /// The combat energy values default to a limit of 80, a gain of 1 per bounce and 1.5 per
    /// damage, unless the asset overrides them.
    /// </summary>
    public static float globalSuperEnergyLimit { get { return Instance.data.globalSuperEnergyLimit; } }

    public static float energyGainPerBounce { get { return Instance.data.energyGainPerBounce; } }

    public static float energyGainPerDamage { get { return Instance.data.energyGainPerDamage; } }

    public static int minShiftyCoinsAmount { get { return Instance.data.minShiftyCoinsAmount; } }

    /// <summary>
    /// Reads the asset's maxShiftyCoinsAmount field, the upper partner of minShiftyCoinsAmount
    /// above (defaults 30 and 20).
    /// </summary>
    public static int maxShiftyBlockRewardAmount { get { return Instance.data.maxShiftyCoinsAmount; } }

    /// <summary>
    /// The default is 0.05, which the data asset marks as 5%.
    /// </summary>
    public static float techBonusPerMaxLevel { get { return Instance.data.techBonusPerMaxLevel; } }

    /// <summary>
    /// The progress thresholds from here to allowEventAtProgress come from the asset, with defaults
    /// of 9, 5, 8, 3 and 6 in order.
    /// </summary>
    public static int dailyRewardsCheckAtProgress { get { return Instance.data.dailyRewardsCheckAtProgress; } }

    public static int sendAnalyticsAfterProgress { get { return Instance.data.sendAnalyticsAfterProgress; } }

    public static int maxProgressRicochetHandicap { get { return Instance.data.maxProgressRicochetHandicap; } }

    public static int preventReturningToMenuBeforeProgress { get { return Instance.data.preventReturningToMenuBeforeProgress; } }

    public static int allowEventAtProgress { get { return Instance.data.allowEventAtProgress; } }

    public static int normalTaskCoinReward { get { return Instance.data.normalTaskCoinReward; } }

    public static int completeAllTaskCrystalReward { get { return Instance.data.completeAllTaskCrystalReward; } }

    /// <summary>
    /// The crystal prices default to 80 for a stamina refill and, below, 100 for a revive.
    /// </summary>
    public static int staminaRefillCrystalCost { get { return Instance.data.staminaRefillCrystalCost; } }

    /// <summary>
    /// Length of Ads Coin Rewards Determines the Tier of Coin Revard
    /// Ex: {500000, 75000, 150000, 300000, 500000, 1000000} 
    /// Player plays ads 3 times, system will pick index 2 (150000)
    /// </summary>
    public static int[] adCoinRewards { get { return Instance.data.adCoinRewards; } }

    public static int reviveCrystalCost { get { return Instance.data.reviveCrystalCost; } }

    public static int[] periodicCoinRewards { get { return Instance.data.periodicCoinRewards; } }

    /// <summary>
    /// These three chances have no default in the asset, so they are 0 unless set in the inspector.
    /// </summary>
    public static float periodicCoinChance { get { return Instance.data.periodicCoinChance; } }

    public static float periodicCrystalChance { get { return Instance.data.periodicCrystalChance; } }

    public static float periodicCommonCardChance { get { return Instance.data.periodicCommonCardChance; } }

    /// <summary>
    /// Number of seconds required to get one Stamina.
    /// Ex: 60 = Stamina increases 1 per minute
    /// </summary>
    public static double secondsPerStaminaGain { get { return Instance.data.secondsPerStaminaGain; } }
    
    /// <summary>
    /// Defaults to 100.
    /// </summary>
    public static int missionFiveMinuteSpeedUpCost { get { return Instance.data.missionFiveMinuteSpeedUpCost; } }

    //Card Cost
    public static List<int> commonCardCostList { get { return Instance.data.commonCardCostList; } }

    public static List<int> rareCardCostList { get { return Instance.data.rareCardCostList; } }

    public static List<int> epicCardCostList { get { return Instance.data.epicCardCostList; } }

    /// <summary>
    /// Defaults to 2 in the asset.
    /// </summary>
    public static float chanceOfRareCardPerChapter { get { return Instance.data.chanceOfRareCardPerChapter; } }

    //Card Rarity
    public static List<CharacterNameDB.rowIds> commonCards { get { return Instance.data.commonCards; } }

    /// <summary>
    /// Each rarity pool is a list of CharacterNameDB.rowIds set in the asset.
    /// </summary>
    public static List<CharacterNameDB.rowIds> rareCards { get { return Instance.data.rareCards; } }

    public static List<CharacterNameDB.rowIds> epicCards { get { return Instance.data.epicCards; } }

    public static List<CharacterNameDB.rowIds> legendaryCards { get { return Instance.data.legendaryCards; } }


    //Chest Cost
    public static int commonChestCost { get { return Instance.data.commonChestCost; } }

    /// <summary>
    /// The default chest prices are 25 for common and then 350, 900 and 2000 for the higher tiers.
    /// </summary>
    public static int rareChestCost { get { return Instance.data.rareChestCost; } }

    public static int epicChestCost { get { return Instance.data.epicChestCost; } }

    public static int legendaryChestCost { get { return Instance.data.legendaryChestCost; } }

    //Chest Content
    public static List<int> commonChestRewards { get { return Instance.data.commonChestRewards; } }

    /// <summary>
    /// The asset header gives the index meaning inside each chest list: 0 common, 1 rare, 2 epic, 3
    /// legendary.
    /// </summary>
    public static List<int> rareChestRewards { get { return Instance.data.rareChestRewards; } }

    public static List<int> epicChestRewards { get { return Instance.data.epicChestRewards; } }

    public static List<int> legendaryChestRewards { get { return Instance.data.legendaryChestRewards; } }


    /// <summary>
    /// Reads the asset field coinShopCost, which its header describes as costs in crystals; the
    /// coin amounts are a separate list.
    /// </summary>
    public static List<int> coinShopCosts { get { return Instance.data.coinShopCost; } }

    public static List<int> coinShopAmount { get { return Instance.data.coinShopAmount; } }

    /// <summary>
    /// Float list of prices that the asset header labels as USD placeholders.
    /// </summary>
    public static List<float> crystalShopCostsPlaceholder { get { return Instance.data.crystalShopCostPlaceholder; } }

    public static List<int> crystalShopAmount { get { return Instance.data.crystalShopAmount; } }

    /// <summary>
    /// Reward entries granted by the starter pack, as set in the asset.
    /// </summary>
    public static List<Reward> starterPackRewards { get { return Instance.data.starterPackRewards; } }
}
