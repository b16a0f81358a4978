/*
 * Seeds save files, then plays scripts against the hub's tech panel, tech inspector and loot
 * panel, checking labels, spending and what gets written to disk. GameRun.Save stores a
 * LootSaveData or TechSaveData object built by Loot or Tech before the run plays. Inspect opens
 * the inspector, and the commands after it act on that open menu. Some tests play twice on one
 * run, so the second play starts from what the first saved.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class TechTests
    {
        const string Inspect = GameRun.ToHub + "; call TechBlock.InspectTech; wait 1";

        /// <summary>
        /// Sets LIFE tiers 0 and 1 to the given levels and tier 2 to 0, and puts BOOM and PLASMA at
        /// level 1 on their first tier only. Tech(19) leaves LIFE tier 0 one level short of the 20
        /// that maxes it.
        /// </summary>
        static TechSaveData Tech(int lifeTier0, int lifeTier1 = 0, int selectedLife = 0)
        {
            return new TechSaveData
            {
                lifeTechLevels = new List<int> { lifeTier0, lifeTier1, 0 },
                boomTechLevels = new List<int> { 1, 0, 0 },
                plasmaTechLevels = new List<int> { 1, 0, 0 },
                selectedLifeTechTierIndex = selectedLife,
            };
        }

        /// <summary>
        /// Arguments are (loot type, quantity) pairs, and an odd count reads past the end at
        /// typeAndQuantity[i + 1] and throws. Loot(1, 1, 31, 2), for example, gives one of type 1
        /// and two of type 31, shown as STICKY STUFF x1 and MEDAL x2.
        /// </summary>
        static LootDataList Loot(params int[] typeAndQuantity)
        {
            var loot = new LootDataList { transactions = 1 };
            for (int i = 0; i < typeAndQuantity.Length; i += 2) loot.list.Add(new LootData((Loot)typeAndQuantity[i], typeAndQuantity[i + 1]));
            return loot;
        }

        [Fact]
        public void PanelShowsTiersAndInspectShowsLevelDeltaAndRequirements()
        {
            using (var run = new GameRun().Seed(p => p.gold = 500).Save("LootSaveData", Loot(1, 3)))
            {
                string output = run.Play(GameRun.ToHub + "; show; call TechBlock.InspectTech; wait 1; show");
                // Cutting at the last inspect command keeps only the hub show taken before the
                // inspector opens.
                string hub = GameRun.After(output.Substring(0, output.LastIndexOf("> call TechBlock")), "show");
                Assert.Contains("tierLabel: Tier 3", hub);
                Assert.Contains("TechTier(Clone)/BOOM/levelLabel: LV 1", hub);
                Assert.Contains("TechTier(Clone)/PLASMA/powerLabel: Plasma Power", hub);
                Assert.Contains("TechTier(Clone)/LIFE/levelLabel: ???", hub);
                string inspector = GameRun.After(output, "show");
                Assert.Matches("menus: .*TechInspectorMenu", inspector);
                Assert.Contains("TechInspectorMenu/techNameLabel: LIFE I", inspector);
                Assert.Contains("TechInspectorMenu/techLevelLabel: LV 1", inspector);
                Assert.Contains("TechInspectorMenu/LevelUpDelta/Value: +5", inspector);
                Assert.Contains("requirementGroup/HexCoin/quantityLabel: 500/200", inspector);
                Assert.Contains("requirementGroup/Loot0/quantityLabel: 3/1", inspector);
                Assert.DoesNotContain("Loot1/", inspector);
            }
        }

        [Fact]
        public void UpgradeSpendsCoinsAndLootAndSavesTheLevel()
        {
            using (var run = new GameRun().Seed(p => p.gold = 500).Save("LootSaveData", Loot(1, 3)))
            {
                // Worked through: 500 - 200 leaves 300 gold, and 3 - 1 leaves 2 loot, which meets
                // level 2's requirement of 2.
                string after = GameRun.After(run.Play(Inspect + "; call TechInspectorManager.UpgradeTech; wait 1; show"), "show");
                Assert.Contains("TechInspectorMenu/techLevelLabel: LV 2", after);
                Assert.Contains("TechInspectorMenu/valueLabel: 15", after);
                Assert.Contains("goldText: 300", after);
                Assert.Contains("requirementGroup/Loot0/quantityLabel: 2/2", after);
                // A second play on the same run loads saved data, so LV 2 here shows the upgrade
                // was saved.
                Assert.Contains("TechTier(Clone)/LIFE/levelLabel: LV 2", GameRun.After(run.Play(GameRun.ToHub + "; show"), "show"));
            }
        }

        /// <summary>
        /// Each case is short on one requirement (100 of 200 coins, or 0 of 1 loot). The short
        /// count turns red, and neither level nor gold changes.
        /// </summary>
        [Theory]
        [InlineData(100, 3, "HexCoin/quantityLabel: <color=red>100</color>/200")]
        [InlineData(500, 0, "Loot0/quantityLabel: <color=red>0</color>/1")]
        public void UpgradeWithoutEnoughCoinsOrLootIsRefused(int gold, int sticky, string red)
        {
            using (var run = new GameRun().Seed(p => p.gold = gold).Save("LootSaveData", Loot(1, sticky)))
            {
                string after = GameRun.After(run.Play(Inspect + "; show; call TechInspectorManager.UpgradeTech; wait 1; show"), "show");
                Assert.Contains(red, after);
                Assert.Contains("TechInspectorMenu/techLevelLabel: LV 1", after);
                Assert.Contains("goldText: " + gold, after);
            }
        }

        [Fact]
        public void LevelTwentyPlaysMaxFeedbackAndTechInfoCountsTheBonus()
        {
            // LIFE tier 0 at level 19 with enough gold and loot of types 1 and 2, so one upgrade
            // reaches level 20.
            using (var run = new GameRun().Seed(p => p.gold = 5000).Save("LootSaveData", Loot(1, 10, 2, 4)).Save("TechSaveData", Tech(19)))
            {
                string output = run.Play(Inspect + "; call TechInspectorManager.UpgradeTech; wait 1; show; call TechInfoButton.ShowTechInfo; wait 1; show");
                string maxed = GameRun.After(output.Substring(0, output.LastIndexOf("> call TechInfoButton")), "show");
                Assert.Matches("menus: .*TechInspectorMenu, TechMaxLevelFeedback", maxed);
                Assert.Contains("TechTier(Clone)/LIFE/levelLabel: Maxed", maxed);
                Assert.DoesNotContain("requirementGroup", maxed);
                // The doubled backslash means the body text holds literal \n sequences; one maxed
                // LIFE tier gives a 5% life bonus while boom stays at 0%.
                Assert.Contains("bodyText: Each maxed tier adds 5% to its tech.\\nLife bonus: 5%\\nBoom bonus: 0%", GameRun.After(output, "show"));
            }
        }

        [Fact]
        public void SelectTechEquipsThatTierAndSavesIt()
        {
            using (var run = new GameRun().Seed(null).Save("TechSaveData", Tech(1, 1, selectedLife: 1)))
            {
                string output = run.Play(Inspect + "; show; call TechInspectorManager.SelectTech; wait 1; show; call TechBlock.InspectTech; wait 1; show");
                // The newline keeps SELECT from matching inside SELECTED.
                Assert.Contains("selectButtonLabel: SELECT\n", output);
                Assert.Contains("GenericPrompt/bodyText: LIFE I is now equipped!", output);
                Assert.Contains("selectButtonLabel: SELECTED", GameRun.After(output, "show"));
                // Reads the save back by decrypting it and parsing the JSON, checking the
                // selection reached disk and not only the screen.
                var saved = JsonUtility.FromJson<TechSaveData>(Decrypt.DecryptString(File.ReadAllText(Path.Combine(run.DataDir, "TechSaveData"))));
                Assert.Equal(0, saved.selectedLifeTechTierIndex);
            }
        }

        /// <summary>
        /// Buys, opens and hides the inspector, then buys again; spending gold afterwards must
        /// raise no exception and must not reopen the hidden inspector.
        /// </summary>
        [Fact]
        public void GoldSpentInTheMenuLeavesAClosedInspectorClosed()
        {
            const string Buy = "call LootItem/Purchasable.TryToBuy; call PurchaseMenuManager.Purchase; wait 1; call RewardManager.CloseMenu";
            using (var run = new GameRun().Seed(null))
            {
                string output = run.Play(GameRun.ToHub + "; " + Buy + "; call TechBlock.InspectTech; wait 1; call TechInspectorManager.HideTechInspectorManager; " + Buy + "; wait 1; show");
                Assert.DoesNotContain("Exception", output);
                Assert.Contains("goldText: 400", GameRun.After(output, "show"));
                Assert.DoesNotContain("TechInspectorMenu", GameRun.After(output, "show"));
            }
        }

        [Fact]
        public void LootPanelShowsOwnedLootAndRefreshesWhenSpent()
        {
            // One STICKY STUFF and two MEDAL. The upgrade spends the single STICKY STUFF that
            // level 2 needs, so its block disappears and MEDAL x2 remains.
            using (var run = new GameRun().Seed(p => p.gold = 500).Save("LootSaveData", Loot(1, 1, 31, 2)))
            {
                string output = run.Play(GameRun.ToHub + "; show; call TechBlock.InspectTech; call TechInspectorManager.UpgradeTech; wait 1; show");
                // Full path prefix of each loot block, so each expectation requires the amount
                // line directly after that block's name.
                const string Blocks = "Canvas/MainHubMenu/HubScroll/scrollRect/Content/LootPage/LootPanel/lootRoot/LootBlock(Clone)/";
                Assert.Contains("LootBlock(Clone)/nameLabel: STICKY STUFF\n  " + Blocks + "amountLabel: x1", output);
                string after = GameRun.After(output, "show");
                Assert.DoesNotContain("STICKY STUFF", after);
                Assert.Contains("LootBlock(Clone)/nameLabel: MEDAL\n  " + Blocks + "amountLabel: x2", after);
            }
        }
    }
}
