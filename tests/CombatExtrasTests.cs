using System;
using System.Collections.Generic;
using Xunit;

namespace Tests
{
    public class CombatExtrasTests
    {
        const string Turn = "aim -2 9; call PlayerCursor.OnPointerDown null; wait 0.5; fire; wait 15";

        /// <summary>A player with the event open (progress 6) and Chloe, Buddy and Sparky in the party.</summary>
        static GameRun Team(Action<PlayerData> change = null)
        {
            var party = new List<string> { "Chloe", "Buddy", "Sparky" };
            return new GameRun().Seed(p => { p.progress = 6; p.stamina = 30; change?.Invoke(p); })
                .Save("PartySaveData", new PartyData { party0 = party, party1 = party, party2 = party });
        }

        [Fact]
        public void SpecialBlocksRunTheirActionsAndAChargedSuperFires()
        {
            using (var run = Team())
            {
                string output = run.Play(GameRun.ToHub + "; call DialogMenu.LoadLevel LevelData/SpecialBlocks; wait 10; call Super1/SuperButton.ActivateSuper; wait 0.5; show; "
                    + "call GenericPromptManager.RespondYes; " + Turn + "; call Super0/SuperButton.ActivateSuper; wait 4; show");
                Assert.Contains("bodyText: Buddy cannot use a super right now.", GameRun.After(output, "call Super1"));
                Assert.Matches("Beam Row : \\d\n", output);
                Assert.Contains(" BOOM", output);
                Assert.Contains("SuperAnnouncer/announcementText: HEAL", GameRun.After(output, "show"));
            }
        }

        [Fact]
        public void EndlessRoundsRaiseTheDangerLevelAndShiftyCoinsBuyShopBonuses()
        {
            using (var run = Team())
            {
                string output = run.Play(GameRun.ToHub + "; call DialogMenu.LoadLevel LevelData/Endless; wait 10; show; " + Turn + "; " + Turn + "; " + Turn + "; show; "
                    + "call DominanceShop.ShowDominanceShop; wait 1; call Item0/DominanceShopItem.Select; show; call DominanceShop.Purchase; wait 1; show; call DominanceShop.ActivateBonus; wait 3");
                string[] shows = output.Split("> show");
                Assert.Contains("dangerLevelText: DANGER LEVEL 1", shows[1]);
                Assert.Contains("CombatInfo/waveLabel: SCORE : 0", shows[1]);
                Assert.Matches("dangerLevelText: DANGER LEVEL [2-9]", shows[2]);
                Assert.Matches("shiftyCoinsLabel: [1-9]", shows[2]);
                Assert.Contains("menus: DominanceShop", shows[3]);
                Assert.Matches("shopPanel/infoLabel: .+\n", shows[3]);
                Assert.Matches("shopPanel/Item0/costLabel: \\d+", shows[3]);
                Assert.True(shows[4].Contains("feedbackPanel/feedbackBonusEffectsLabel:") || shows[4].Contains("bodyText: Not enough SHIFTY COINS!"));
            }
        }

        [Fact]
        public void QuickLootOnAThreeStarLevelGrantsRewardsThenCoolsDown()
        {
            using (var run = Team(p => p.chapterStars = new List<ChapterStars> { new ChapterStars { levelStarsCount = new List<int> { 3 } } }))
            {
                string output = run.Play(GameRun.ToHub + "; call MenuButton.ShowMenu LevelSelectMenu; wait 1; call ChapterNode.OnSelectChapter; wait 0.5; call Episode0/EpisodeNode.SelectLevel; wait 1.5; "
                    + "call CombatSetupManager.QuickLoot; wait 1; show; call RewardManager.OpenChest; wait 3; call RewardManager.CloseMenu; wait 2; "
                    + "call Episode0/EpisodeNode.SelectLevel; wait 1.5; call CombatSetupManager.QuickLoot; wait 1; show");
                string[] shows = output.Split("> show");
                Assert.Matches("menus: .*RewardManager", shows[1]);
                Assert.Matches("goldText: [67]00\n", shows[1]);
                Assert.Contains("bodyText: Quick loot time is cooling down", shows[2]);
                Assert.Matches("quickLootCooldownLabel: 05:59:\\d\\d", shows[2]);
            }
        }
    }
}
