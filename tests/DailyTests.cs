/*
 * Checks the hub's timed systems through GameRun scripts: stamina regeneration and refills, the
 * daily reward track, daily tasks, the free gift and ad rewards. Times are seeded relative to the
 * real clock through Now, and the scripts' clock command takes amounts that the assertions treat
 * as hours (0.5, 25, 3.1). Tasks builds DailyTaskData whose task, claim-state and notified lists
 * keep the same length, one entry per task. Each test splits the output at the "> show" echoes and
 * reads the label dumps between them.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Xunit;

namespace Tests
{
    public class DailyTests
    {
        /// <summary>
        /// Now(-48) gives the moment two days back, in the string form TimeTools writes.
        /// </summary>
        static string Now(double hours = 0) { return TimeTools.ConvertDateTimeToString(DateTime.Now.AddHours(hours)); }

        /// <summary>
        /// Claim states and completion notices start false for each task, so every task begins
        /// unclaimed.
        /// </summary>
        static DailyTaskData Tasks(string lastEvent, params DailyTask[] tasks)
        {
            var data = new DailyTaskData { lastDailyTaskEvent = lastEvent, lastViewedCommunity = "" };
            foreach (var t in tasks)
            {
                data.dailyTaskList.Add(t);
                data.dailyTaskClaimStates.Add(false);
                data.dailyTaskCompleteNotified.Add(false);
            }
            return data;
        }

        [Fact]
        public void StaminaRegeneratesShowsTimerAndRefillsForCrystals()
        {
            // 3 stamina with its last event stamped now, and 100 crystals, enough for one
            // 80-crystal refill.
            using (var run = new GameRun().Seed(p => { p.stamina = 3; p.crystals = 100; p.lastStaminaEvent = Now(); }))
            {
                // Half an hour passes, then 10 is spent from 9 and the refill accepted; six more
                // minutes pass, 5 is spent, then 26 from 25, and a second refill is accepted with
                // too few crystals.
                string output = run.Play(GameRun.ToHub + "; wait 1; show; clock 0.5; wait 2; show; call StaminaManager.UseStamina 10; show; "
                    + "call GenericPromptManager.RespondYes; wait 1; show; clock 0.1; wait 1; call StaminaManager.UseStamina 5; call StaminaManager.UseStamina 26; call GenericPromptManager.RespondYes; wait 2; show");
                string[] shows = output.Split("> show");
                Assert.Contains("staminaText: 3/30", shows[1]);
                // The timer starts in its fifth minute; half an hour later the count is 3 + 6 = 9,
                // one point every five minutes.
                Assert.Contains("staminaTimer/staminaTimerText: 04:", shows[1]);
                Assert.Contains("staminaText: 9/30", shows[2]);
                // The doubled backslash makes the dump hold a literal backslash and n, not a line
                // break, between the two sentences.
                Assert.Contains("bodyText: You are out of energy!\\nRefill it for 80 Hex Crystals?", shows[3]);
                Assert.Contains("staminaText: 30/30", shows[4]);
                // 100 crystals less the 80-crystal refill.
                Assert.Contains("crystalText: 20", shows[4]);
                Assert.DoesNotContain("staminaTimerText", shows[4]);
                Assert.Contains("bodyText: Your energy is full again!", shows[4]);
                Assert.Contains("staminaText: 25/30", shows[5]);
                Assert.Contains("staminaTimerText: 04:5", shows[5]);   // a spend from a full pool starts the regeneration anew
                // 20 crystals do not cover the second 80-crystal refill.
                Assert.Contains("bodyText: You do not have enough Hex Crystals.", shows[5]);
            }
        }

        [Fact]
        public void DailyRewardTrackRendersClaimsOncePerDay()
        {
            using (var run = new GameRun().Seed(p => p.progress = 5))
            {
                // Day 0 is claimed and its chest opened, then the clock moves 25 hours so the next
                // day's claim is due.
                string output = run.Play(GameRun.ToHub + "; call DailyRewardsButton/MenuButton.ShowMenu DailyRewardsMenu; wait 1; show; "
                    + "call DailyRewardsManager.ClaimRewards; call RewardManager.OpenChest; wait 2; show; clock 25; wait 2; show");
                string[] shows = output.Split("> show");
                Assert.Contains("DailyRewardCard 0/quantityLabel: x200", shows[1]);
                Assert.Contains("DailyRewardCard 15/rarityPanel/rarityLabel: EPIC", shows[1]);
                Assert.Contains("claimButtonFlash/Label: CLAIM", shows[1]);
                Assert.Contains("menus: MainHubMenu, NavigationMenu, DailyRewardsMenu, RewardManager", shows[2]);
                Assert.Contains("hexCoinQuantityLabel: 200", shows[2]);
                Assert.Contains("goldText: 700", shows[2]);
                Assert.DoesNotContain("DailyRewardCard 0/quantityLabel", shows[2]);
                Assert.DoesNotContain("claimButtonFlash/Label: CLAIM", shows[2]);
                // After the claim, the timer to the next day is running rather than standing at
                // zero.
                Assert.DoesNotContain("DailyRewardsMenu/timerLabel: 0:00:00", shows[2]);
                // 25 hours later the claim button is back.
                Assert.Contains("claimButtonFlash/Label: CLAIM", shows[3]);
            }
        }

        [Fact]
        public void LastDayOfTheTrackGrantsTheEpicHeroAndRegeneratesTheTrack()
        {
            // Sixteen cards: days 0 to 14 give one crystal each, and card 15 is Boaris x8.
            var track = new List<Reward>();
            for (int i = 0; i < 15; i++) track.Add(new Reward(RewardType.CRYSTAL, 1));
            track.Add(new Reward(Google2u.CharacterNameDB.rowIds.Boaris, 8, false));
            // 15 days are claimed and the last claim is 48 hours back, so card 15, the final day,
            // is due.
            using (var run = new GameRun().Seed(p => { p.progress = 5; p.dailyRewardsData = track; p.dailyRewardsClaimed = 15; p.lastDailyRewardEvent = Now(-48); }))
            {
                string output = run.Play(GameRun.ToHub + "; call DailyRewardsButton/MenuButton.ShowMenu DailyRewardsMenu; call DailyRewardsManager.ClaimRewards; call RewardManager.OpenChest; wait 3; show");
                string end = GameRun.After(output, "show");
                Assert.Contains("quantityLabel: x8", end);
                // After the last day the track is rebuilt: card 0 shows x200 again and card 15 x8.
                Assert.Contains("DailyRewardCard 0/quantityLabel: x200", end);
                Assert.Contains("DailyRewardCard 15/quantityLabel: x8", end);
                Assert.DoesNotContain("claimButtonFlash/Label: CLAIM", end);
            }
        }

        [Fact]
        public void NewTasksAreGeneratedAfterADayWithRequirements()
        {
            // Four old tasks, all claimed, from 30 hours back, so the day has turned and a new set
            // is made.
            var old = Tasks(Now(-30), DailyTask.UseSuper, DailyTask.PlayLevel, DailyTask.KillEnemies, DailyTask.CompleteAll);
            old.dailyTaskClaimStates = new List<bool> { true, true, true, true };
            using (var run = new GameRun().Seed(null).Save("DailyTaskData", old))
            {
                string output = run.Play(GameRun.ToHub + "; call DailyTaskButton.ShowDailyTaskMenu; wait 1; show");
                string end = GameRun.After(output, "show");
                // The log names today's date in MM/dd/yyyy form.
                Assert.Contains("New Task Time: " + DateTime.Now.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture), output);
                Assert.Contains("menus: MainHubMenu, NavigationMenu, DailyTaskMenu", end);
                Assert.Contains("DailyTaskCard2/taskDescriptionLabel: Visit the community", end);
                Assert.Contains("DailyTaskCard2/taskProgressPanel/taskProgressLabel: 0/1", end);
                Assert.Contains("DailyTaskCard3/taskDescriptionLabel: Complete all other tasks", end);
                Assert.Contains("DailyTaskCard3/taskProgressPanel/taskProgressLabel: 0/3", end);
                Assert.Contains("DailyTaskCard3/rightGroupPanel/rewardQuantityLabel: x5", end);
                Assert.DoesNotContain("COMPLETED", end);
            }
        }

        [Fact]
        public void PlayAdvancesTasksAndClaimsGrantCoinsThenCrystals()
        {
            var data = Tasks(Now(), DailyTask.UseStamina, DailyTask.WatchAd, DailyTask.SpendCoin, DailyTask.CompleteAll);
            // Requirements per task: 30 stamina, 3 ads, 1500 coins, and the 3 other tasks for
            // CompleteAll.
            data.dailyTaskRequirements = new List<int> { 30, 3, 1500, 3 };
            // Stored progress is 25 of 30 stamina, 3 of 3 ads and 1500 of 1500 coins; the script's
            // spend of 5 stamina brings the first task to 30.
            using (var run = new GameRun().Seed(null).Save("DailyTaskData", data).Pref("DailyTask0", 25).Pref("DailyTask1", 3).Pref("DailyTask2", 1500))
            {
                string output = run.Play(GameRun.ToHub + "; call StaminaManager.UseStamina 5; call DailyTaskButton.ShowDailyTaskMenu; wait 1; show; "
                    + "call DailyTaskCard0/DailyTaskCard.ClaimReward; call DailyTaskCard1/DailyTaskCard.ClaimReward; call DailyTaskCard2/DailyTaskCard.ClaimReward; wait 1; show; "
                    + "call DailyTaskCard3/DailyTaskCard.ClaimReward; wait 1; show");
                string[] shows = output.Split("> show");
                Assert.Contains("DailyTaskCard0/rightGroupPanel/claimButtonRoot/Label: CLAIM", shows[1]);
                Assert.Contains("notificationLabel: Use 30 energy", shows[1]);
                Assert.Contains("DailyTaskCard3/taskProgressPanel/taskProgressLabel: 0/3", shows[1]);
                // The first three claims give coins, after which CompleteAll becomes claimable and
                // gives crystals.
                Assert.Contains("goldText: 1400", shows[2]);
                Assert.Contains("DailyTaskCard3/rightGroupPanel/claimButtonRoot/Label: CLAIM", shows[2]);
                Assert.Contains("crystalText: 55", shows[3]);
                // Splitting on the label gives one more piece than there are matches, so 4 means
                // all four cards read COMPLETED.
                Assert.Equal(4, shows[3].Split("/completePanelRoot/Label: COMPLETED").Length - 1);
            }
        }

        [Fact]
        public void FreeGiftEveryThreeHours()
        {
            using (var run = new GameRun().Seed(null))
            {
                // Claim, open and show; claim again at once for the not-ready prompt; then close
                // and move the clock 3.1 hours, past the 3-hour wait.
                string output = run.Play(GameRun.ToHub + "; wait 1; show; call PeriodicRewards.ClaimRewards; call RewardManager.OpenChest; wait 2; show; call PeriodicRewards.ClaimRewards; show; "
                    + "call RewardManager.CloseMenu; clock 3.1; wait 2; show");
                string[] shows = output.Split("> show");
                Assert.Contains("FreeGiftButton/timerLabel: CLAIM NOW!", shows[1]);
                Assert.Contains("menus: MainHubMenu, NavigationMenu, RewardManager", shows[2]);
                Assert.Matches("rewardNameLabel: (HEX COINS|HEX CRYSTALS|BUDDY|CHLOE|SPARKY)", shows[2]);
                // Right after the claim the timer reads 02h 59m.
                Assert.Contains("FreeGiftButton/timerLabel: 02h 59m", shows[2]);
                Assert.Contains("bodyText: Your free gift is not ready yet.", shows[3]);
                Assert.Contains("FreeGiftButton/timerLabel: CLAIM NOW!", shows[4]);
                // From the close on, no exception text may appear; if that echo were missing,
                // IndexOf would give -1 and Substring would throw.
                Assert.DoesNotContain("Exception", output.Substring(output.IndexOf("> call RewardManager.CloseMenu")));
            }
        }

        [Fact]
        public void AdCoinsOnceAnHourAndFailedOrSkippedAdsPrompt()
        {
            // Gold starts at 0, so the gold shown equals the coin reward from the ad.
            using (var run = new GameRun().Seed(p => p.gold = 0))
            {
                // A second ad inside the hour finds no video; the skipped and failed results are
                // then fed straight to the two handlers.
                string output = run.Play(GameRun.ToHub + "; call AdsButton.ShowRewardedVideo; wait 1; call RewardManager.OpenChest; wait 2; show; call AdsButton.ShowRewardedVideo; show; "
                    + "call AdsButton.HandleUnityAdsShowResult Skipped; show; call AdsButton.HandleShowResult false; show");
                string[] shows = output.Split("> show");
                Assert.Matches("hexCoinQuantityLabel: (50|100|150)\n", shows[1]);
                Assert.Matches("goldText: (50|100|150)\n", shows[1]);
                // One hour, less the moments already gone.
                Assert.Contains("AdsButton/timerLabel: 00h 59m", shows[1]);
                Assert.Contains("bodyText: No video is available right now.", shows[2]);
                Assert.Contains("bodyText: The video was skipped, so no reward was given.", shows[3]);
                Assert.Contains("bodyText: The video could not be played.", shows[4]);
            }
        }
    }
}
