/*
 * Holds a single reward that the reward manager saves and shows. Each constructor fills in every
 * field, with no hero, no loot and a zero tech tier as defaults, so one struct can describe coins,
 * crystals, experience, heroes or loot.
 */
using UnityEngine;

[System.Serializable]
public struct Reward
{
	public RewardType rewardType;
    public int quantity;
    public Google2u.CharacterNameDB.rowIds heroName;
    public TechType techType;
    public int techTierIndex;
    public Loot loot;
    public bool isNew;

    /// <summary>
    /// For coins and crystals
    /// </summary>
    /// <param name="_rewardType"></param>
    /// <param name="_quantity"></param>
    public Reward(RewardType _rewardType, int _quantity)
    {
        rewardType = _rewardType;
        quantity = _quantity;
        heroName = Google2u.CharacterNameDB.rowIds.Null;
        techType = TechType.BOOM;
        techTierIndex = 0;
        loot = Loot.None;
        isNew = false;

        // Only logs an error; the reward is still built with no hero and no loot.
        if (rewardType == RewardType.HERO || rewardType == RewardType.LOOT)
        {
            Debug.LogError("Please use a different overload for HERO or LOOT type rewards");
        }
    }

    /// <summary>
    /// For Heroes
    /// </summary>
    /// <param name="_heroName"></param>
    /// <param name="_quantity"></param>
    /// <param name="_isNew"></param>
    public Reward(Google2u.CharacterNameDB.rowIds _heroName, int _quantity, bool _isNew)
    {
        heroName = _heroName;
        quantity = _quantity;
        isNew = _isNew;

        rewardType = RewardType.HERO;
        loot = Loot.None;
        techType = TechType.BOOM;
        techTierIndex = 0;
    }

    /// <summary>
    /// For Loot
    /// </summary>
    /// <param name="_loot"></param>
    /// <param name="_quantity"></param>
    /// <param name="_isNew"></param>
    public Reward(Loot _loot, int _quantity, bool _isNew)
    {
        loot = _loot;
        quantity = _quantity;
        isNew = _isNew;

        rewardType = RewardType.LOOT;
        heroName = Google2u.CharacterNameDB.rowIds.Null;
        techType = TechType.BOOM;
        techTierIndex = 0;
    }

    /// <summary>
    /// Type-only reward with a quantity of zero.
    /// </summary>
    public Reward  (RewardType _rewardType)
    {
        rewardType = _rewardType;
        isNew = false;

        quantity = 0;
	    heroName = Google2u.CharacterNameDB.rowIds.Null;
        loot = Loot.None;
        techType = TechType.BOOM;
        techTierIndex = 0;
    }
}
