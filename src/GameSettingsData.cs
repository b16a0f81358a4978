using System.Collections.Generic;
using Google2u;
using UnityEngine;
/// <summary>
/// Editable Game Settings Object. All static game constants that needs to be available for designers to easily edit are placed here 
/// If adding new variables, always add Header label for Designer readability.
/// </summary>
public class GameSettingsData : ScriptableObject
{
    [Header("Debugs (Disable before publishing to production)")]
    public bool forceEventOn;
    public bool useTestAds;

    public string testEventName = string.Empty;

    [Header("Settings")]
    public string releaseBranchCode = "RC";

    public int releaseCandidate = 1;

    public string appleStorePage = string.Empty;

    public string googleStorePage = string.Empty;

    public float resolutionScaling = 1f;

    public int maxHeight = 1920; //resolution mas height, used for game resolution setting

    #region Player Data

    public double secondsPerStaminaGain = 60;

    public int missionFiveMinuteSpeedUpCost = 100;

    public int staminaRefillCrystalCost = 80;

    #endregion

    public int sendAnalyticsAfterProgress = 5;

    public int maxProgressRicochetHandicap = 8;

    public int dailyRewardsCheckAtProgress = 9;

    public int preventReturningToMenuBeforeProgress = 3;

    /// <summary>
    /// This is the Total Level Progress after the player can encounter the Live Event Zone
    /// </summary>
    public int allowEventAtProgress = 6;

    [Header("Daily Tasks")]
    public int normalTaskCoinReward = 300;

    public int completeAllTaskCrystalReward = 5;

    [Header("Looting")]
    public float chanceOfRareCardPerChapter = 2f;

    [Header("Combat")]
    public float globalSuperEnergyLimit = 80f;

    public float techBonusPerMaxLevel = 0.05f; //5%

    public float energyGainPerBounce = 1f;

    public float energyGainPerDamage = 1.5f;

    [Header("Dominance")]
    public int minShiftyCoinsAmount = 20;
    public int maxShiftyCoinsAmount = 30;

    /// <summary>
    /// Length of Ads Coin Rewards Determines the Tier of Coin Revard
    /// Ex: {500000, 75000, 150000, 300000, 500000, 1000000} 
    /// Player plays ads 3 times, system will pick index 2 (150000)
    /// </summary>
    [Header("Ads Coin Reward")]
    public int[] adCoinRewards;

    [Header("Revive Crystal Cost")]
    public int reviveCrystalCost = 100;

    [Header("Periodic Coin Rewards")]
    public int[] periodicCoinRewards;

    public float periodicCoinChance;

    public float periodicCrystalChance;

    public float periodicCommonCardChance;

    [Header("Daily Cards Cost")]
    public List<int> commonCardCostList;
    public List<int> rareCardCostList;
    public List<int> epicCardCostList;

    [Header("Card Rarity Pool")]
    //CardRarity
    public List<CharacterNameDB.rowIds> commonCards;

    public List<CharacterNameDB.rowIds> rareCards;

    public List<CharacterNameDB.rowIds> epicCards;

    public List<CharacterNameDB.rowIds> legendaryCards;

    [Header("Chest Cost")]
    public int commonChestCost = 25;

    public int rareChestCost = 350;

    public int epicChestCost = 900;

    public int legendaryChestCost = 2000;

    [Header("Chest Content (Index - 0: Common, 1:Rare, 2:Epic, 3:Legendary)")]
    public List<int> commonChestRewards;

    public List<int> rareChestRewards;

    public List<int> epicChestRewards;

    public List<int> legendaryChestRewards;

    [Header("Coin Purchase Cost in Crystals")]
    public List<int> coinShopCost;

    [Header("Coin Amount on Purchase")]
    public List<int> coinShopAmount;

    [Header("Crystal Purchase Cost in USD (Placeholder)")]
    public List<float> crystalShopCostPlaceholder;

    [Header("Crystal Amount on Purchase")]
    public List<int> crystalShopAmount;

    [Header("Starter Pack Rewards")]
    public List<Reward> starterPackRewards;
}
