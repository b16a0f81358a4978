/*
 * Checks the hub's hero screens on players seeded past the tutorial with a given roster. The
 * screens covered are the collection list and its sorting, the stats menu with its tabs and
 * swipes, unlocking, level-up and rank-up with their costs and refusals, team assignment by drag,
 * player level-up and feature locks. Each test writes its save files, runs one or more launches
 * and picks a single dump out of the output. It cuts the output before a later command and then
 * takes the part after the last "> show". Later launches on the same run check that spending and
 * team changes were saved.
 */
using System.Collections.Generic;
using Xunit;

namespace Tests
{
    public class HeroTests
    {
        /// <summary>A player past the tutorial with these heroes ("Name level cards" with "!" for a locked one).</summary>
        static GameRun Run(int gold, params string[] heroes)
        {
            var list = new EntityDataList { pList = new List<Entity>() };
            foreach (var h in heroes)
            {
                var f = h.TrimEnd('!').Split(' ');
                list.pList.Add(new Entity { name = f[0], level = int.Parse(f[1]), quantity = int.Parse(f[2]), unlocked = !h.EndsWith("!") });
            }
            return new GameRun().Seed(p => { p.gold = gold; p.progress = 5; p.playerLevel = 3; }).Save("CharacterSaveData", list);
        }

        /// <summary>
        /// Builds a loot save with four entries, one for each listed type number and each holding
        /// the same count. The rank-up test uses it with count 1 or 2.
        /// </summary>
        static LootDataList Loot(int each)
        {
            var loot = new LootDataList { transactions = 1 };
            foreach (var type in new[] { 1, 5, 9, 13 }) loot.list.Add(new LootData((Loot)type, each));
            return loot;
        }

        /// <summary>
        /// Path prefixes of the team and collection cards in the dumps, so assertions can name a
        /// card by its index.
        /// </summary>
        const string Team = "HeroScroll/contentPanel/teamBlock/teamRoot/";
        const string Cards = "HeroScroll/contentPanel/collectionBlock/collectionRoot/";

        /// <summary>
        /// A long rightward drag on the stats scroller, released and given time to settle, moves to
        /// the previous hero. A leftward drag moves to the next one.
        /// </summary>
        const string SwipeBack = "aim 0 0; call Pointer.BeginDrag HeroStatsScroller 0 0; call Pointer.Drag HeroStatsScroller 7000 0; wait 0.2; fire; wait 1; show";

        [Fact]
        public void CollectionListsTeamAndRosterAndSortsByTheDropdown()
        {
            using (var run = Run(500, "Buddy 2 9", "Chloe 3 4", "Sparky 1 10!"))
            {
                string output = run.Play(GameRun.ToHub + "; show; call Pointer.Tap CollectionCard (0) Interact; " + SwipeBack
                    + "; call sortingDropdown/Dropdown.set_value 9; call HeroPanelManager.OnSortSelect; call Pointer.Tap CollectionCard (0) Interact; " + SwipeBack);
                // The dump before the first tap is the hub's collection.
                string hub = GameRun.After(output.Substring(0, output.IndexOf("> call Pointer.Tap")), "show");
                // Buddy and Chloe are unlocked and Sparky is locked, giving two.
                Assert.Contains("collectionLabel: Collection 2/8", hub);
                // With only Buddy in the team, slot 0 is empty and slot 1 holds Buddy at level 2.
                Assert.Contains(Team + "TeamCard (0)/nullRoot/Label: EMPTY", hub);
                Assert.Contains(Team + "TeamCard (1)/mainRoot/levelLabel: Level 2", hub);
                Assert.Contains(Cards + "CollectionCard (0)/mainRoot/TEAM/Label: IN TEAM", hub);
                Assert.Contains(Cards + "CollectionCard (1)/mainRoot/levelProgressBar/levelProgressLabel: 4/20", hub);
                // A locked card shows the hero's name in place of a level, and its progress reads
                // 10/10 from the seeded 10 cards.
                Assert.Contains(Cards + "CollectionCard (2)/mainRoot/levelLabel: Sparky", hub);
                Assert.Contains(Cards + "CollectionCard (2)/mainRoot/levelProgressBar/levelProgressLabel: 10/10", hub);
                // Swiping back from Buddy reaches the hero before him: by level Chloe, by card count Sparky.
                Assert.Contains("HeroStatsMenu/nameLabel: CHLOE", GameRun.After(output.Substring(0, output.IndexOf("> call sortingDropdown")), "show"));
                Assert.Contains("HeroStatsMenu/nameLabel: SPARKY", GameRun.After(output, "show"));
            }
        }

        [Fact]
        public void CardOpensStatsWithTabsAndSwipeMovesToTheNextHero()
        {
            using (var run = Run(500, "Buddy 2 1", "Chloe 3 4"))
            {
                // Taps Chloe's card, dumps the profile tab, switches to the stats tab, dumps
                // again, then swipes left and dumps.
                string output = run.Play(GameRun.ToHub + "; call Pointer.Tap CollectionCard (1) Interact; show; call HeroStatsManager.ShowStatsTab; show"
                    + "; aim 0 0; call Pointer.BeginDrag HeroStatsScroller 0 0; call Pointer.Drag HeroStatsScroller -7000 0; wait 0.2; fire; wait 1; show");
                // The first dump is the profile tab only, with no stats panel in it.
                string profile = GameRun.After(output.Substring(0, output.IndexOf("> call HeroStatsManager.ShowStatsTab")), "show");
                Assert.Matches("menus: .*HeroStatsMenu", profile);
                Assert.Contains("HeroStatsMenu/nameLabel: CHLOE", profile);
                Assert.Contains("HeroStatsMenu/levelLabel: Level 3/20", profile);
                Assert.Contains("profileTabPanel/superNameLabel: HEAL", profile);
                Assert.Contains("profileTabPanel/abilityNameLabel: MAINTENANCE", profile);
                Assert.DoesNotContain("statsTabPanel/", profile);
                // The dump between the tab switch and the swipe holds the stats tab, with Chloe's
                // level 3 hit points of 120.
                string stats = GameRun.After(output.Substring(0, output.IndexOf("> aim")), "show");
                Assert.Contains("statsTabPanel/hpLabel: 120", stats);
                Assert.Contains("statsTabPanel/medicSkillLabel: 250 (A)", stats);
                Assert.DoesNotContain("profileTabPanel/", stats);
                // The leftward swipe from Chloe reaches Buddy.
                Assert.Contains("HeroStatsMenu/nameLabel: BUDDY", GameRun.After(output, "show"));
            }
        }

        [Fact]
        public void LockedHeroUnlocksWithEnoughCardsElseAsksForMore()
        {
            using (var run = Run(500, "Buddy 1 0", "Chloe 1 10!", "Sparky 1 3!"))
            {
                // Chloe is locked with 10 cards and Sparky with 3. The first unlock succeeds and
                // its prompt is dismissed before the second one is tried.
                string output = run.Play(GameRun.ToHub + "; call Pointer.Tap CollectionCard (1) TryUnlock; wait 0.5; show; call GenericPromptManager.RespondYes"
                    + "; call Pointer.Tap CollectionCard (2) TryUnlock; show");
                string unlocked = GameRun.After(output.Substring(0, output.IndexOf("> call GenericPromptManager")), "show");
                Assert.Contains("GenericPrompt/bodyText: CHLOE has joined your team!", unlocked);
                // The count goes to 2 as Chloe joins beside Buddy, and it stays 2 after Sparky's
                // refused attempt.
                Assert.Contains("collectionLabel: Collection 2/8", unlocked);
                Assert.Contains(Cards + "CollectionCard (1)/mainRoot/levelLabel: Level 1", unlocked);
                string more = GameRun.After(output, "show");
                Assert.Contains("GenericPrompt/titleText: LOCKED", more);
                Assert.Contains("GenericPrompt/bodyText: Collect more Sparky cards", more);
                Assert.Contains("collectionLabel: Collection 2/8", more);
            }
        }

        [Fact]
        public void LevelUpSpendsCoinsAndCardsElsePromptsNoCardsOrNoCoin()
        {
            using (var run = Run(500, "Buddy 1 12", "Chloe 3 4", "Sparky 2 20"))
            {
                // Tries a level-up on each of three heroes in turn: Buddy can afford it, Chloe
                // lacks cards, and Sparky lacks coins once Buddy's level-up has spent gold.
                string output = run.Play(GameRun.ToHub + "; call Pointer.Tap CollectionCard (0) Interact; call LevelUpButton.OnButtonPress; wait 1; show"
                    + "; call Pointer.Tap CollectionCard (1) Interact; call LevelUpButton.OnButtonPress; show; call GenericPromptManager.RespondYes"
                    + "; call Pointer.Tap CollectionCard (2) Interact; call LevelUpButton.OnButtonPress; show");
                string up = GameRun.After(output.Substring(0, output.IndexOf("> call Pointer.Tap CollectionCard (1)")), "show");
                // 500 gold minus the level-up cost leaves 300. Buddy's 12 cards minus the 10 spent
                // leave 2, with 15 needed for the next level.
                Assert.Contains("goldText: 300", up);
                Assert.Contains("HeroStatsMenu/levelLabel: Level 2/20", up);
                Assert.Contains("HeroStatsMenu/cardCountLabel: 2/15", up);
                Assert.Contains(Team + "TeamCard (1)/mainRoot/levelLabel: Level 2", up);
                Assert.Contains("GenericPrompt/bodyText: You need more Chloe cards.", GameRun.After(output.Substring(0, output.IndexOf("> call Pointer.Tap CollectionCard (2)")), "show"));
                Assert.Contains("GenericPrompt/bodyText: You do not have enough Hex Coins.", GameRun.After(output, "show"));
            }
            // A second run checks that the level-up and the gold spent survive into the next
            // launch.
            using (var run = Run(500, "Buddy 1 12"))
            {
                run.Play(GameRun.ToHub + "; call Pointer.Tap CollectionCard (0) Interact; call LevelUpButton.OnButtonPress; wait 1");
                string again = run.Play(GameRun.ToHub + "; show");
                Assert.Contains(Cards + "CollectionCard (0)/mainRoot/levelLabel: Level 2", again);
                Assert.Contains("goldText: 300", again);
            }
        }

        [Fact]
        public void RankUpAtTheRankLevelSpendsLootCoinsAndCards()
        {
            // The shared script for the refusal cases: opens Buddy, presses rank up and confirms
            // right away, so the last dump holds the refusal prompt.
            const string Open = GameRun.ToHub + "; call Pointer.Tap CollectionCard (0) Interact; call RankUpButton.OnButtonPress; call LevelUpRankUpManager.TryRankUp; wait 1; show";
            using (var run = Run(30000, "Buddy 20 120").Save("LootSaveData", Loot(2)))
            {
                string output = run.Play(GameRun.ToHub + "; call Pointer.Tap CollectionCard (0) Interact; call RankUpButton.OnButtonPress; show; call LevelUpRankUpManager.TryRankUp; wait 1; show");
                string dialog = GameRun.After(output.Substring(0, output.IndexOf("> call LevelUpRankUpManager")), "show");
                Assert.Matches("menus: .*RankUpDialogMenu", dialog);
                // Labels read owned over needed: 120 of 105 cards, 30000 of 22050 gold, and 2 of 2
                // and 2 of 1 for two of the loot entries.
                Assert.Contains("RankUpDialogMenu/cardQuantityLabel: 120/105", dialog);
                Assert.Contains("RankUpDialogMenu/goldQuantityLabel: 30000/22050", dialog);
                Assert.Contains("RankUpDialogMenu/Loot0/Quantity: 2/2", dialog);
                Assert.Contains("RankUpDialogMenu/Loot3/Quantity: 2/1", dialog);
                string after = GameRun.After(output, "show");
                Assert.DoesNotMatch("menus: .*RankUpDialogMenu", after);
                // Ranking up moves Buddy to level 21 of a new cap of 40. 120 - 105 leaves 15
                // cards, and 30000 - 22050 leaves 7950 gold.
                Assert.Contains("HeroStatsMenu/levelLabel: Level 21/40", after);
                Assert.Contains("HeroStatsMenu/cardCountLabel: 15/110", after);
                Assert.Contains("goldText: 7950", after);
            }
            // The refusal cases: one level short, one loot count of 1 where 2 is needed, and 20000
            // gold where 22050 is needed.
            using (var run = Run(30000, "Buddy 19 120").Save("LootSaveData", Loot(2)))
                Assert.Contains("bodyText: Buddy must reach level 20 to rank up.", GameRun.After(run.Play(Open), "show"));
            using (var run = Run(30000, "Buddy 20 120").Save("LootSaveData", Loot(1)))
                Assert.Contains("bodyText: You do not have enough loot.", GameRun.After(run.Play(Open), "show"));
            using (var run = Run(20000, "Buddy 20 120").Save("LootSaveData", Loot(2)))
                Assert.Contains("bodyText: You do not have enough Hex Coins.", GameRun.After(run.Play(Open), "show"));
        }

        [Fact]
        public void DraggingTheAssignmentCardPutsTheHeroInTheTeamButNotTheLastOneOut()
        {
            using (var run = Run(500, "Buddy 2 1", "Chloe 3 4"))
            {
                // Opens Chloe's assignment and taps Buddy's slot, the only hero in the team, which
                // brings up a prompt. After dismissing it, the test drags the assignment card to a
                // free slot.
                string output = run.Play(GameRun.ToHub + "; call Pointer.Tap CollectionCard (1) Interact; call HeroStatsManager.OnAssignButtonClick; wait 0.2"
                    + "; call Pointer.Tap TeamCard (1) Interact; show; call GenericPromptManager.RespondYes"
                    + "; call Pointer.BeginDrag AssignmentCard 0 0; call Pointer.Drag AssignmentCard 250 500; call Pointer.EndDrag AssignmentCard 250 500; wait 0.5; show");
                Assert.Contains("GenericPrompt/bodyText: Your team needs at least one hero.", GameRun.After(output.Substring(0, output.IndexOf("> call GenericPromptManager")), "show"));
                string after = GameRun.After(output, "show");
                // Buddy keeps slot 1 and Chloe fills slot 2.
                Assert.Contains(Team + "TeamCard (1)/mainRoot/levelLabel: Level 2", after);
                Assert.Contains(Team + "TeamCard (2)/mainRoot/levelLabel: Level 3", after);
                Assert.Contains(Cards + "CollectionCard (1)/mainRoot/TEAM/Label: IN TEAM", after);
                Assert.DoesNotContain("DRAG THE HERO", after);
                // The next launch's hub and combat use the saved party (Chloe level 3: 120 HP, Buddy level 2: 132 HP).
                string next = run.Play(GameRun.ToHub + "; show; call TransitionManager.TransitionOut Game; wait 6; show");
                Assert.Contains(Team + "TeamCard (2)/mainRoot/levelLabel: Level 3", next);
                Assert.Contains("healthAmountText: 302 / 302", GameRun.After(next, "show"));
                Assert.Contains("AbilityNode(Clone)/label: Maintenance", GameRun.After(next, "show"));
            }
        }

        [Fact]
        public void PlayerLevelsUpAtTheCurveAndGetsTheLevelsReward()
        {
            // Level 1 with 120 experience and 50 crystals is enough to level up on entering the
            // hub.
            using (var run = new GameRun().Seed(p => { p.playerLevel = 1; p.playerExp = 120; p.crystals = 50; p.progress = 5; }))
            {
                string output = run.Play(GameRun.ToHub + "; show; call LevelUpManager.ClaimReward; wait 1; call RewardManager.OpenChest; wait 3; show");
                string levelUp = GameRun.After(output.Substring(0, output.IndexOf("> call LevelUpManager")), "show");
                Assert.Matches("menus: .*LevelUpManager", levelUp);
                Assert.Contains("PlayerLevelUpMenu/levelLabel: 2", levelUp);
                Assert.Contains("levelText: 2", levelUp);
                // The first dump already shows 70 crystals, 20 above the seeded 50, matching the
                // x20 shown once the chest opens.
                Assert.Contains("crystalText: 70", levelUp);
                Assert.Contains("hexCrystalQuantityLabel: x20", GameRun.After(output, "show"));
            }
        }

        [Fact]
        public void FeatureLocksHideOrSubstituteUntilLevelOrProgressAndPromptTheMinimum()
        {
            // Level 1 at progress 1 is too low for the Loot, Tech and Shop pages.
            using (var run = new GameRun().Seed(p => p.playerLevel = 1))
            {
                string output = run.Play(GameRun.ToHub + "; show; call TechNavButton/Button.OnPointerClick null; call TechLockedButton/Button.OnPointerClick null; show");
                string locked = GameRun.After(output.Substring(0, output.IndexOf("> call TechNavButton")), "show");
                Assert.Contains("HeroPageButton/featureRoot/HeroNavButton/Label: HERO", locked);
                Assert.DoesNotContain("LootPageButton/", locked);
                Assert.Contains("TechPageButton/featureSub/TechLockedButton/Label: LOCKED", locked);
                Assert.Contains("ShopPageButton/featureSub/ShopLockedButton/Label: LOCKED", locked);
                Assert.Contains("no active Button on TechNavButton", output);
                Assert.Contains("bodyText: Reach player level 3 to unlock this!", GameRun.After(output, "show"));
            }
            // Past C0L2, its dialogs seen: an unlocked page button opens its page, so the back button first returns to the main page.
            using (var run = new GameRun().Seed(p => { p.progress = 3; p.mainTriggers = new List<bool> { true, true, true, true, true }; p.playerLevel = 2; p.playerExp = 260; }))
            {
                string output = run.Play(GameRun.ToHub + "; show; call TechNavButton/Button.OnPointerClick null; wait 1; key Escape; wait 1; show");
                string unlocked = GameRun.After(output.Substring(0, output.IndexOf("> call TechNavButton")), "show");
                Assert.Contains("levelText: 3", unlocked);
                Assert.Contains("LootPageButton/featureRoot/LootNavButton/Label: LOOT", unlocked);
                Assert.Contains("TechPageButton/featureRoot/TechNavButton/Label: TECH", unlocked);
                Assert.DoesNotContain("TechPageButton/featureSub", unlocked);
                // Escape from an opened page plays the back sound and does not ask to exit the
                // game.
                Assert.Contains("Audio: play event:/UI/Back", output);
                Assert.DoesNotContain("Exit Game", output);
            }
        }
    }
}
