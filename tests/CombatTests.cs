/*
 * Plays the game's level flow end to end through GameRun scripts: the chapter and episode lists,
 * stamina at setup, a first victory and its rewards, supers, damage past ten hits, revive and
 * defeat, and the pause menu. ToChapter, Turn and Deploy build the command strings, and PastC0L2
 * seeds a save past the first boss with a chosen level 1 party. Between cuts the output from one
 * command echo to the next echo of another, so each assertion reads only the dump of the step it
 * is about. The scripts must keep their commands in an order that puts those echoes where the
 * slices expect them.
 */
using System;
using System.Collections.Generic;
using Xunit;

namespace Tests
{
    public class CombatTests
    {
        const string ToChapter = GameRun.ToHub + "; call MenuButton.ShowMenu LevelSelectMenu; wait 1; call ChapterNode.OnSelectChapter; wait 0.5";
        /// <summary>One pod turn: touch the cursor, aim up-left, let go, let the shots and the enemies play out.</summary>
        const string Turn = "aim -2 9; call PlayerCursor.OnPointerDown null; wait 0.5; fire; wait 15";

        /// <summary>
        /// Episode n's node is selected, the level loaded and 10 seconds given for it to start;
        /// Deploy(2) is C0L2, the boss level.
        /// </summary>
        static string Deploy(int episode) { return ToChapter + "; call Episode" + episode + "/EpisodeNode.SelectLevel; wait 0.5; call CombatSetupManager.LoadLevel; wait 10"; }

        /// <summary>A player who has won C0L2 with these level 1 heroes in the party.</summary>
        static GameRun PastC0L2(params string[] heroes)
        {
            // Progress 3 and four true main triggers stand for a player past C0L2; the heroes go
            // into all three party slots and, as new level 1 unlocked entities, into the character
            // save.
            var party = new List<string>(heroes);
            return new GameRun().Seed(p => { p.progress = 3; p.mainTriggers = new List<bool> { true, true, true, true }; })
                .Save("PartySaveData", new PartyData { party0 = party, party1 = party, party2 = party })
                .Save("CharacterSaveData", new EntityDataList { pList = party.ConvertAll(h => new Entity { name = h, level = 1, unlocked = true }) });
        }

        /// <summary>The output from command "from" up to the next occurrence of command "to".</summary>
        static string Between(string output, string from, string to)
        {
            // Matching is by prefix: "> wait 1" also finds "> wait 10" and "> wait 1.5", so the
            // slice starts at the first echo that begins with the text. If from never occurs, i is
            // -1 and Substring throws, failing the test.
            int i = output.IndexOf("> " + from, StringComparison.Ordinal);
            // Searching from i + 1 lets from and to be the same command: Between(output, "show",
            // "show") gives the first show up to the second. With no later to, the slice runs to
            // the end.
            int j = output.IndexOf("> " + to, i + 1, StringComparison.Ordinal);
            return output.Substring(i, (j < 0 ? output.Length : j) - i);
        }

        [Fact]
        public void ChapterListShowsChapterZeroAndItsEpisodesOpenByProgress()
        {
            // Two stars won on the first level of chapter 0, and nothing else.
            using (var run = new GameRun().Seed(p => p.chapterStars = new List<ChapterStars> { new ChapterStars { levelStarsCount = new List<int> { 2 } } }))
            {
                string output = run.Play(GameRun.ToHub + "; call MenuButton.ShowMenu LevelSelectMenu; wait 1; show; call ChapterNode.OnSelectChapter; wait 0.5; show; call Episode0/EpisodeNode.SelectLevel; wait 0.5; show");
                // From the first show up to the chapter select: the chapter list.
                string chapters = Between(output, "show", "call ChapterNode");
                Assert.Contains("LevelSelectMenu/starCountLabel: 2", chapters);
                Assert.Contains("Chapter0/chapterNameRoot/chapterNameLabel: PUFF PLAINS", chapters);
                string episodes = Between(output, "call ChapterNode", "call Episode0");
                Assert.Contains("EpisodeSelectMenu/starCountLabel: 2/9", episodes);
                // Star slots count from 0 (CombatSetupMenu/Star0, VictoryMenu/Star0), so two stars
                // show Star0 and Star1 and no Star2.
                Assert.Contains("Episode0/activeImage/Star1: STAR", episodes);
                Assert.DoesNotContain("Episode0/activeImage/Star2", episodes);
                // Episode1 is open and costs 5 stamina, while Episode2 is locked at this progress.
                Assert.Contains("Episode1/activeImage/staminaLabel: 5", episodes);
                Assert.Contains("Episode2/inactiveImage/Label: LOCKED", episodes);
                string setup = GameRun.After(output, "show");
                Assert.Contains("CombatSetupMenu/Star1: STAR", setup);
                Assert.DoesNotContain("CombatSetupMenu/Star2", setup);
            }
        }

        [Fact]
        public void SetupLoadsTheLevelForStaminaOrAsksForMore()
        {
            string now = DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss.FFFFFFF", System.Globalization.CultureInfo.InvariantCulture);
            using (var run = new GameRun().Seed(p => { p.stamina = 8; p.lastStaminaEvent = now; }))
            {
                string output = run.Play(ToChapter + "; call Episode0/EpisodeNode.SelectLevel; wait 0.5; show; call CombatSetupManager.LoadLevel; wait 1; show");
                string setup = Between(output, "show", "call CombatSetupManager.LoadLevel");
                // The third line of the slice, counting the "> show" echo as the first, must name
                // CombatSetupMenu.
                Assert.Contains("CombatSetupMenu", setup.Split('\n')[2]);
                Assert.Contains("levelStaminaCostLabel: x5", setup);
                Assert.DoesNotContain("CombatSetupMenu/Star0", setup);   // no star won yet
                string game = GameRun.After(output, "show");
                Assert.Contains("scene: Game", game);
                // 8 stamina less the cost of 5 leaves 3.
                Assert.Contains("staminaText: 3/30", game);
            }
            // 2 stamina is below the cost of 5, so loading stays in the Menu scene and the
            // out-of-energy prompt shows.
            using (var run = new GameRun().Seed(p => { p.stamina = 2; p.lastStaminaEvent = now; }))
            {
                string output = GameRun.After(run.Play(Deploy(0) + "; show"), "show");
                Assert.Contains("scene: Menu", output);
                Assert.Contains("GenericPrompt/bodyText: You are out of energy!", output);
            }
        }

        [Fact]
        public void FirstFightToVictorySavesStarsProgressAndRewardsAndALaterDefeatReturnsToTheHub()
        {
            // No Seed: the run starts as a brand new player at the Preloader.
            using (var run = new GameRun())
            {
                // A new player: guest login, the intro, then C0L0 with its tutorial dialog skipped; then C0L1, lost, back to the Menu never seen before.
                string output = run.Play("wait 3; call Preloader.PlayAsGuest; call GenericPromptManager.RespondYes; wait 3; call IntroStoryController.Skip; wait 10; show; "
                    + "call DialogRenderer.SkipTutorial; wait 2; " + Turn + "; " + Turn + "; " + Turn + "; wait 0.1; show; "
                    + "call RewardManager.ShowRewardMenu; call RewardManager.OpenChest; wait 3; show; call RewardManager.CloseMenu; wait 2; show; "
                    + "wait 8; call DialogRenderer.SkipTutorial; wait 2; " + string.Join("; ", System.Linq.Enumerable.Repeat(Turn, 7)) + "; call GenericPromptManager.RespondNo; wait 1.5; call EndGameManager.LoadMenu; wait 2; show");
                // The first show comes in C0L0, before its tutorial dialog is skipped.
                string start = Between(output, "show", "call DialogRenderer.SkipTutorial");
                Assert.Contains("waveLabel: WAVE 1 ( EASY )", start);
                Assert.Contains("healthAmountText: 144 / 144", start);
                Assert.Contains("EnemyHealthBar/healthText: 20", start);
                Assert.Contains("SplashHoming", output);
                Assert.Contains("Reporting wave 2", output);
                string victory = Between(output, "wait 0.1", "call RewardManager.ShowRewardMenu");
                Assert.Contains("menus: VictoryMenu", victory);
                Assert.Contains("VictoryMenu/Star0: STAR", victory);
                Assert.Contains("Player Progress Saved", output);
                // The first "> wait 3" is the script's opening command, so this slice runs from
                // the start to the first CloseMenu and holds the reward show among the rest.
                string rewards = Between(output, "wait 3", "call RewardManager.CloseMenu");
                Assert.Contains("hexCoinQuantityLabel: 100", rewards);
                Assert.Contains("rewardNameLabel: CHLOE", rewards);
                // Progress 1 after C0L0 is the tutorial: closing goes on to C0L1 with the new gold saved.
                string after = Between(output, "call RewardManager.CloseMenu", "wait 8");
                Assert.Contains("Using override Level : C0L1", after);
                Assert.Contains("goldText: 600", after);
                // After the seven losing turns and a No to the prompt, LoadMenu returns to the
                // hub.
                Assert.Contains("scene: Menu\nmenus: MainHubMenu, NavigationMenu", GameRun.After(output, "show"));
            }
        }

        [Fact]
        public void DecaySuperHitsForItsValueThenDecayTicks()
        {
            // Hurg's Decay (super value 10) on C0L2's boss (400 health); the first energy block Hurg breaks charges it.
            using (var run = PastC0L2("Hurg", "Buddy", "Sparky"))
            {
                string output = run.Play(Deploy(2) + "; " + Turn + "; call Super0/SuperButton.ActivateSuper; wait 4; show; " + Turn + "; " + Turn + "; show");
                // From the show after the Decay super up to the next turn's aim: 400 health down
                // to 385.
                Assert.Contains("EnemyHealthBar/healthText: 385\n", Between(output, "show", "aim"));
                Assert.Contains("EnemyHealthBar/healthText: 206\n", GameRun.After(output, "show"));   // two turns of shots and decay ticks
            }
        }

        [Fact]
        public void HitsPastTheTenthInATurnStillDealScaledDamage()
        {
            // Aimed at -5 2, the shots of the fourth turn hit C0L2's boss (7 a hit) twelve times: the eleventh deals 7, the twelfth 4 (7 / 2 rounded up).
            using (var run = PastC0L2("Cluck", "Chloe", "Buddy"))
            {
                // Four turns, each aimed at -5 2.
                string output = run.Play(Deploy(2) + "; " + string.Join("; ", System.Linq.Enumerable.Repeat(Turn.Replace("-2 9", "-5 2"), 4)) + "; show");
                Assert.Contains("EnemyHealthBar/healthText: 109\n", GameRun.After(output, "show"));
            }
        }

        [Fact]
        public void DefeatOffersReviveForCrystalsElseTheDefeatPage()
        {
            // 200 crystals pay the 100-crystal revive and leave 100.
            using (var run = new GameRun().Seed(p => { p.progress = 3; p.crystals = 200; }))
            {
                string output = run.Play(Deploy(2) + "; " + Turn + "; show; call GenericPromptManager.RespondYes; wait 3; show");
                // From the end of the turn up to the answer: the revive prompt over a party at 0
                // health.
                string prompt = Between(output, "wait 15", "call GenericPromptManager.RespondYes");
                Assert.Contains("healthAmountText: 0 / 144", prompt);
                Assert.Contains("bodyText: Revive your team for 100 Hex Crystals?", prompt);
                string revived = GameRun.After(output, "show");
                Assert.Contains("healthAmountText: 144 / 144", revived);
                Assert.Contains("crystalText: 100", revived);
            }
            // No crystals are seeded, so accepting the revive gives the not-enough prompt, and
            // declining leads to the defeat page.
            using (var run = new GameRun().Seed(p => p.progress = 3))
            {
                string output = run.Play(Deploy(2) + "; " + Turn + "; call GenericPromptManager.RespondYes; wait 1; show; call GenericPromptManager.RespondNo; wait 1.5; show; call EndGameManager.LoadMenu; wait 2; show");
                // As "wait 1" also matches longer waits and ToChapter's own "wait 1", this slice
                // starts early in the script; it ends at the RespondNo echo and still holds the
                // prompt.
                Assert.Contains("bodyText: You do not have enough Hex Crystals.", Between(output, "wait 1", "call GenericPromptManager.RespondNo"));
                string defeat = Between(output, "wait 1.5", "call EndGameManager.LoadMenu");
                Assert.Contains("menus: DefeatMenu", defeat);
                Assert.Contains("DefeatMenu/staminaRequirementLabel: x6", defeat);
                Assert.Contains("menus: MainHubMenu, NavigationMenu", GameRun.After(output, "show"));
            }
        }

        [Fact]
        public void PauseMenuPausesTogglesMusicAndQuitsToTheMenu()
        {
            using (var run = new GameRun().Seed(p => p.progress = 3))
            {
                // Pause, toggle the music and show; resume, wait and show; pause again and quit at
                // once.
                string output = run.Play(Deploy(0) + "; call CombatPauseMenu.PauseGame; wait 1; call CombatPauseMenu.ToggleMusic; show; "
                    + "call CombatPauseMenu.Resume; wait 1.5; show; call CombatPauseMenu.PauseGame; call CombatPauseMenu.Quit; wait 2; show");
                string paused = Between(output, "call CombatPauseMenu.ToggleMusic", "call CombatPauseMenu.Resume");
                Assert.Contains("menus: CombatPauseMenu", paused);
                Assert.Contains("bgmSlash/Label: MUSIC OFF", paused);
                // After resuming, the menus line is empty: no menu is open over the battle.
                Assert.Contains("menus: \n", Between(output, "wait 1.5", "call CombatPauseMenu.PauseGame"));
                Assert.Contains("scene: Menu", GameRun.After(output, "show"));
            }
        }
    }
}
