/*
 * Drives whole play sessions of the game through GameRun command scripts and checks the text the
 * game prints, mostly the dumps that each "show" command leaves in the output. Team seeds a save
 * for a player past the first two levels and writes the party. The string constants and
 * EventEpisode build navigation steps that the tests join with "; " in the order the game must see
 * them. Each test slices the returned output at the "> show" echoes and matches labels there, and
 * one also decrypts the save file the run wrote; every GameRun sits in a using block.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class CombatExtrasTests
    {
        /// <summary>
        /// One turn aimed at -2 9; TurnAt builds other aims by replacing that text, so the touch,
        /// the fire and the 15-second wait stay the same.
        /// </summary>
        const string Turn = "aim -2 9; call PlayerCursor.OnPointerDown null; wait 0.5; fire; wait 15";

        /// <summary>
        /// Replace swaps every "-2 9" in Turn, which holds it once: TurnAt("0 9") gives "aim 0 9;
        /// call PlayerCursor.OnPointerDown null; wait 0.5; fire; wait 15".
        /// </summary>
        internal static string TurnAt(string aim) { return Turn.Replace("-2 9", aim); }

        /// <summary>A player who has won C0L0 and C0L1, with the event open, and Chloe, Buddy and Sparky (or the heroes given) in the party.</summary>
        internal static GameRun Team(Action<PlayerData> change = null, params string[] heroes)
        {
            // With no heroes given, the default three are used; the one list object goes into all
            // three party slots.
            var party = new List<string>(heroes.Length > 0 ? heroes : new[] { "Chloe", "Buddy", "Sparky" });
            // WonC0L1 runs first, then stamina is set to 30, then change, so a change can
            // overwrite either; a null change is skipped.
            return new GameRun().Seed(p => { OnlineTests.WonC0L1(p); p.stamina = 30; change?.Invoke(p); })
                .Save("PartySaveData", new PartyData { party0 = party, party1 = party, party2 = party });
        }

        /// <summary>From the hub into C0L2, the boss level that progress 2 opens, through the level select.</summary>
        internal const string ToBossLevel = "call MenuButton.ShowMenu LevelSelectMenu; wait 1; call ChapterNode.OnSelectChapter; wait 0.5; call Episode2/EpisodeNode.SelectLevel; wait 0.5; call CombatSetupManager.LoadLevel";

        /// <summary>From the hub into an episode of the special event.</summary>
        static string EventEpisode(int n) { return "call SpecialEventButton.ShowSpecialEventMenu; wait 1; call Episode (" + n + ")/SpecialEventEpisodeNode.SelectLevel; call EventCombatSetupManager.LoadLevel; wait 8; call DialogRenderer.SkipTutorial; wait 2"; }

        /// <summary>With the leaderboard event set on the server: the event button, the leaderboard's PLAY and the setup's PLAY lead into Endless.</summary>
        const string ToEndless = "call SpecialEventButton.ShowSpecialEventMenu; wait 1; call playButton/Button.OnPointerClick null; wait 1; call EventCombatSetupManager.LoadLevel; wait 10";

        [Fact]
        public void SpecialBlocksRunTheirActions()
        {
            // Event episode 1 holds beam and key blocks, episode 2 shield and boom blocks, beside its colour blocks.
            using (var run = Team())
            {
                // Episode 1 is played for one full turn and its reward chest opened and closed
                // before episode 2, where the show comes 3 seconds after the shot rather than 15.
                string output = run.Play(GameRun.ToHub + "; " + EventEpisode(1) + "; " + Turn
                    + "; call RewardManager.ShowRewardMenu; call RewardManager.OpenChest; wait 3; call RewardManager.CloseMenu; wait 3; "
                    + EventEpisode(2) + "; aim -2 9; call PlayerCursor.OnPointerDown null; wait 0.5; fire; wait 3; show");
                // The beam line must end in one digit and be followed, after any number of Audio
                // lines, by a line made only of word characters, then " BOOM".
                Assert.Matches("Beam Row : \\d\n(Audio: .*\n)*\\w+ BOOM\n", output);
                Assert.Contains("EffectsPool/Shield/shieldValueLabel: 100", GameRun.After(output, "show"));
                // The save is read back as the game left it: the file text is decrypted, then
                // parsed as PlayerData JSON; a positive key count shows the key block's action
                // reached the save.
                var saved = JsonUtility.FromJson<PlayerData>(Decrypt.DecryptString(File.ReadAllText(Path.Combine(run.DataDir, "PlayerSaveData"))));
                Assert.True(saved.keys > 0);
            }
        }

        [Fact]
        public void SupersFireWhenChargedElseThePromptsTellWhy()
        {
            // C0L2's energy blocks charge the super of the pod that breaks one. Chloe heals, Sparky's shockwave hits the boss.
            using (var run = Team())
            {
                // Super1 is pressed 2 seconds into the level and again after 8 more seconds, each
                // press followed by a show of its prompt; three turns at different aims follow
                // before Super0 and Super2 are used.
                string output = run.Play(GameRun.ToHub + "; " + ToBossLevel + "; wait 2; call Super1/SuperButton.ActivateSuper; wait 0.5; show; "
                    + "call GenericPromptManager.RespondYes; wait 8; call Super1/SuperButton.ActivateSuper; wait 0.5; show; call GenericPromptManager.RespondYes; "
                    + TurnAt("0 9") + "; " + TurnAt("1 9") + "; " + Turn + "; show; call Super0/SuperButton.ActivateSuper; wait 4; show; call Super2/SuperButton.ActivateSuper; wait 4; show");
                // Split on the "> show" echo: shows[0] is everything before the first show, and
                // shows[k] runs from the k-th show to the next one.
                string[] shows = output.Split("> show");
                Assert.Contains("bodyText: There is no target to hit!", shows[1]);
                Assert.Contains("bodyText: Buddy cannot use a super right now.", shows[2]);
                Assert.Contains("healthAmountText: 204 / 384", shows[3]);
                Assert.Contains("announcementText: HEAL", shows[4]);
                // Chloe's heal raises the party from 204 to 244, 40 points of the 384.
                Assert.Contains("healthAmountText: 244 / 384", shows[4]);
                Assert.Contains("announcementText: SHOCKWAVE", shows[5]);
                Assert.Contains("EnemyHealthBar/healthText: 212\n", shows[5]);   // 233 before the shockwave
            }
        }

        [Fact]
        public void AbilitiesApplyAtBattleStartUnderHalfHealthAndOnRewards()
        {
            // Hurg is a tough guy, Buddy a cheerleader (+20 % health), Cluck a looter (+25 % coins). C0L2's boss brings them under half health.
            using (var run = Team(null, "Hurg", "Buddy", "Cluck"))
            {
                // Six turns aim at 1 9; the last waits 3.8 seconds instead of 15, so the second
                // show falls inside that turn, where the boss's damage warning is read.
                string output = run.Play(GameRun.ToHub + "; " + ToBossLevel + "; wait 10; show; "
                    + string.Join("; ", System.Linq.Enumerable.Repeat(TurnAt("1 9"), 5)) + "; " + TurnAt("1 9").Replace("wait 15", "wait 3.8") + "; show");
                string[] shows = output.Split("> show");
                Assert.Contains("healthAmountText: 420 / 420", shows[1]);
                Assert.Contains("Abilities/AbilityNode(Clone)/label: Cheerleader", shows[1]);
                // Tough Guy is absent at full health and appears in shows[2], once the boss has
                // brought the party under half.
                Assert.DoesNotContain("Tough Guy", shows[1]);
                Assert.Matches("healthAmountText: \\d+ / 420", shows[2]);
                Assert.Contains("Abilities/AbilityNode(Clone)/label: Tough Guy", shows[2]);
                Assert.Contains("warningDamageText: 55", shows[2]);   // the boss's 60-point shot less Tough Guy's 5 defense

                // The same run plays a second session from the hub, this time into C0L0
                // (Episode0): four turns, then its reward chest.
                output = run.Play(GameRun.ToHub + "; call MenuButton.ShowMenu LevelSelectMenu; wait 1; call ChapterNode.OnSelectChapter; wait 0.5; call Episode0/EpisodeNode.SelectLevel; wait 0.5; "
                    + "call CombatSetupManager.LoadLevel; wait 10; " + string.Join("; ", System.Linq.Enumerable.Repeat(Turn, 4)) + "; wait 0.1; call RewardManager.ShowRewardMenu; call RewardManager.OpenChest; wait 3; show");
                Assert.Contains("Abilities/AbilityNode(Clone)/label: Looter", GameRun.After(output, "show"));
                // CombatTests reads 100 hex coins from C0L0's chest with no Looter in the party;
                // Looter's 25 % on that gives 100 × 1.25 = 125.
                Assert.Contains("hexCoinQuantityLabel: 125", GameRun.After(output, "show"));
            }
        }

        [Fact]
        public void EndlessRoundsRaiseTheDangerLevelAndShiftyCoinsBuyShopBonuses()
        {
            using (var run = Team())
            {
                // The leaderboard event is set before Play, because ToEndless only leads into
                // Endless with it in place.
                OnlineTests.LeaderboardEvent(run);
                // The shows come at the start of Endless, after three turns, in the shop with
                // Item0 selected, after the purchase, after fourteen more turns and on the
                // leaderboard: shows[1] to shows[6].
                string output = run.Play(GameRun.ToHub + "; " + ToEndless + "; show; " + Turn + "; " + Turn + "; " + Turn + "; show; "
                    + "call DominanceShop.ShowDominanceShop; wait 1; call Item0/DominanceShopItem.Select; show; call DominanceShop.Purchase; wait 1; show; call DominanceShop.ActivateBonus; wait 3; "
                    + string.Join("; ", System.Linq.Enumerable.Repeat(Turn, 14)) + "; show; call EndGameManager.LoadLeaderboard; wait 1; show");
                string[] shows = output.Split("> show");
                Assert.Contains("dangerLevelText: DANGER LEVEL 1", shows[1]);
                Assert.Contains("CombatInfo/waveLabel: SCORE : 0", shows[1]);
                // One digit from 2 to 9 after three rounds.
                Assert.Matches("dangerLevelText: DANGER LEVEL [2-9]", shows[2]);
                Assert.Matches("shiftyCoinsLabel: [1-9]", shows[2]);
                Assert.Contains("menus: DominanceShop", shows[3]);
                Assert.Matches("shopPanel/infoLabel: .+\n", shows[3]);
                Assert.Matches("shopPanel/Item0/costLabel: \\d+", shows[3]);
                Assert.Contains("feedbackPanel/feedbackBonusEffectsLabel:", shows[4]);
                Assert.Contains("Activating Bonus:", output);
                // Defeat: the results show the score and, with no earlier high score, the same as the high score; the leaderboard ranks it.
                string score = System.Text.RegularExpressions.Regex.Match(shows[5], "currentScoreLabel: (\\d+)").Groups[1].Value;
                Assert.Contains("menus: EndlessResultsMenu", shows[5]);
                // The trailing "\n" stops a longer number from matching, so the high score must
                // equal the score exactly.
                Assert.Contains("highScoreLabel: " + score + "\n", shows[5]);
                // As "." does not match a line break, the rank, name and score must sit on three
                // lines in a row, and the score must be the one read from the results.
                Assert.Matches("rankLabel: RANK 1\n.*nameLabel: PLAYER .*\n.*scoreLabel: " + score + "\n", shows[6]);
            }
        }

        [Fact]
        public void EndlessResultsOfACheaterReadTheCheaterHighScore()
        {
            using (var run = Team())
            {
                // A device id and a server.json under playfab give this device the account ME,
                // flagged as a cheater, with a Dominance of 5 and a DominanceCheater of 99999.
                Directory.CreateDirectory(Path.Combine(run.DataDir, "playfab"));
                File.WriteAllText(Path.Combine(run.DataDir, "playfab", "device-id"), "device");
                File.WriteAllText(Path.Combine(run.DataDir, "playfab", "server.json"), Newtonsoft.Json.JsonConvert.SerializeObject(new
                {
                    Accounts = new { device = "ME" },
                    Users = new { ME = new { ReadOnlyData = new { Cheater = "1" }, Statistics = new { Dominance = 5, DominanceCheater = 99999 } } },
                }));
                OnlineTests.LeaderboardEvent(run);
                string output = run.Play(GameRun.ToHub + "; " + ToEndless + "; " + string.Join("; ", System.Linq.Enumerable.Repeat(Turn, 14)) + "; show");
                // 99999 rather than 5 shows that the results read DominanceCheater as a cheater's
                // high score.
                Assert.Contains("EndlessResultsMenu/highScoreLabel: 99999\n", GameRun.After(output, "show"));
            }
        }

        [Fact]
        public void QuickLootOnAThreeStarLevelGrantsRewardsThenCoolsDown()
        {
            // One chapter entry holding one level of 3 stars makes C0L0 a three-star level, the
            // level QuickLoot is tried on.
            using (var run = Team(p => p.chapterStars = new List<ChapterStars> { new ChapterStars { levelStarsCount = new List<int> { 3 } } }))
            {
                // QuickLoot is called twice on Episode0: first its reward is opened and closed,
                // then it is called again at once, inside the cooldown.
                string output = run.Play(GameRun.ToHub + "; call MenuButton.ShowMenu LevelSelectMenu; wait 1; call ChapterNode.OnSelectChapter; wait 0.5; call Episode0/EpisodeNode.SelectLevel; wait 1.5; "
                    + "call CombatSetupManager.QuickLoot; wait 1; show; call RewardManager.OpenChest; wait 3; call RewardManager.CloseMenu; wait 2; "
                    + "call Episode0/EpisodeNode.SelectLevel; wait 1.5; call CombatSetupManager.QuickLoot; wait 1; show");
                string[] shows = output.Split("> show");
                Assert.Matches("menus: .*RewardManager", shows[1]);
                Assert.Matches("goldText: [67]00\n", shows[1]);
                Assert.Contains("bodyText: Quick loot time is cooling down", shows[2]);
                // A six-hour cooldown counting down, with under a minute gone.
                Assert.Matches("quickLootCooldownLabel: 05:59:\\d\\d", shows[2]);
            }
        }
    }
}
