using UnityEngine;

/// <summary>
/// Triggers the level rewards page.
/// </summary>
public class LevelRewardsButton : ButtonBehaviour
{
    #region Functions & Coroutines

    /// <summary>
    /// Logic to trigger the page menu.
    /// </summary>
    public void GetLevelRewards()
    {
        RewardManager.Instance.ShowRewardMenu(true);
    }

    #endregion
}
