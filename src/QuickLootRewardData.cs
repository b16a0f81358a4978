/*
 * Serializable record of a transaction count and a list of reward groups, where each group holds
 * its own list of Reward entries.
 */
using System.Collections.Generic;
using System;

[Serializable]
public class QuickLootRewardData {
    public int transactions;
    public List<QuickLootRewardCollection> quickLootRewardCollection = new List<QuickLootRewardCollection>();
}

[Serializable]
public class QuickLootRewardCollection {
    public List<Reward> rewards;
}
