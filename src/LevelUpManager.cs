/*
 * Carries out a single player level-up and shows its menu. ShowPlayerLevelUp reads the current
 * level, stores the next level's reward with the reward manager, subtracts the experience needed
 * for the next level, saves the new experience and level, refreshes the resource display and opens
 * the menu. ClaimReward then hides this menu and opens the reward menu.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class LevelUpManager : MonoBehaviour
{
    private static LevelUpManager _instance;
    public static LevelUpManager Instance { get { return _instance; } }

    public Text levelLabel;

    public PlayerResourcesRenderer playerResourcesRenderer;

    /// <summary>
    /// Keeps the first instance; a later copy destroys its own game object.
    /// </summary>
    private void Awake()
    {
        if (_instance == null)
        {
            _instance = this;
        }

        if (_instance != this)
        {
            Destroy(gameObject);
        }
    }

    public bool canPlayerLevelUp
    {
        get
        {
            return PlayerDataManager.Instance.canPlayerLevelUp;
        }
    }

    public void ShowPlayerLevelUp()
    {
        int curLevel = PlayerDataManager.Instance.GetPlayerLevel();
        
        levelLabel.text = (curLevel + 1).ToString();

        AudioManager.Instance.Play("event:/Stingers/HeroLevelUp", 2);

        InitializeAndSaveReward(curLevel);

        // Leftover experience carries over, so 150 exp with 100 required for the next level saves
        // 50.
        int remainingExp = PlayerDataManager.Instance.GetPlayerExp() - PlayerDataManager.Instance.GetExpRequired(curLevel + 1);

        PlayerDataManager.Instance.SavePlayerExp(remainingExp, true);
        PlayerDataManager.Instance.SavePlayerLevel(curLevel + 1, true);

        playerResourcesRenderer.UpdateResourceRenderer();

        MenuEventManager.Instance.ShowMenu(nameof(LevelUpManager));
    }

    private void InitializeAndSaveReward(int _curLevel)
    {
        List<Reward> rewardList = new List<Reward>();

        rewardList.Add(PlayerDataManager.Instance.GetLevelUpReward(_curLevel + 1));

        RewardManager.Instance.InitializeAndSaveRewards(rewardList, Rarity.COMMON, false);
    }

    public void ClaimReward()
    {
        MenuEventManager.Instance.HideMenu(nameof(LevelUpManager));
        RewardManager.Instance.ShowRewardMenu(true);
    }
}
