/*
 * Drives the mission menu end to end through scripted GameRun sessions. Run seeds a level 3 player
 * and saved party state with missions already under way. Each test then plays a command script
 * that starts with List and checks the printed UI snapshots. The shared constants open the mission
 * list, give the path prefixes of its entries and hero cards, and pick three heroes, so tests
 * reuse the same steps and paths in their assertions.
 */
using System;
using System.Collections.Generic;
using Xunit;

namespace Tests
{
    public class MissionTests
    {
        /// <summary>A level 3 player with Buddy in the team, every hero but Bubbles unlocked, and these
        /// missions under way ("id minutesAgo successRate hero...").</summary>
        static GameRun Run(int crystals, params string[] missions)
        {
            // Seven heroes are listed, all at level 1 and unlocked; the tests below expect the
            // details menu to show card 1 as Chloe, 2 as Sparky, 3 as Cluck and 4 as Hurg.
            var heroes = new EntityDataList { pList = new List<Entity>() };
            foreach (var name in new[] { "Buddy", "Chloe", "Sparky", "Cluck", "Hurg", "Scorch", "Boaris" })
                heroes.pList.Add(new Entity { name = name, level = 1, quantity = 0, unlocked = true });
            // The team has Buddy in its middle slot with placeholder names around it. Both
            // in-mission lists start empty, so only the missions passed in are under way.
            var party = new PartyData { party0 = new List<string> { "EMPTYSLOT0", "Buddy", "EMPTYSLOT2" }, heroesInMissionsList = new List<ActiveMissionHeroData>(), activeMissionsList = new List<ActiveMissionData>() };
            // Chained assignment makes party1 and party2 refer to the same List object as party0,
            // so all three teams hold Buddy and a change through one reference is seen through the
            // others.
            party.party1 = party.party2 = party.party0;
            foreach (var m in missions)
            {
                // Fields are space-separated. For example, "2 120 60 Hurg" is mission 2, begun 120
                // minutes ago, at rate 60, with Hurg as its only hero.
                var f = m.Split(' ');
                int id = int.Parse(f[0]);
                // The start time is now minus the given minutes, stored as a string through
                // TimeTools. A 0 makes the mission just begun; a large value such as 120 puts it
                // past its duration in the list test.
                party.activeMissionsList.Add(new ActiveMissionData(TimeTools.ConvertDateTimeToString(DateTime.Now.AddMinutes(-int.Parse(f[1]))), id, float.Parse(f[2])));
                // Each hero is tied to its mission by id, which is how the details menu later
                // marks that hero as on a mission and not selectable.
                for (int i = 3; i < f.Length; i++) party.heroesInMissionsList.Add(new ActiveMissionHeroData(f[i], id));
            }
            // The player record is seeded with progress 5 and the given crystals before both save
            // slots are written, and the built run is returned for the caller to dispose with
            // using.
            return new GameRun().Seed(p => { p.crystals = crystals; p.progress = 5; p.playerLevel = 3; }).Save("CharacterSaveData", heroes).Save("PartySaveData", party);
        }

        /// <summary>
        /// Opens the mission menu from the hub and waits a second so the entries exist before any
        /// later call or show.
        /// </summary>
        const string List = GameRun.ToHub + "; call MissionsButton/MenuButton.ShowMenu MissionMenu; wait 1";
        const string Entries = "Canvas/MissionMenu/contentRoot/";
        /// <summary>
        /// The trailing space lets a test append "(n)" to name a single card.
        /// </summary>
        const string Cards = "HeroScroll/contentPanel/collectionBlock/collectionRoot/CollectionCard ";
        /// <summary>
        /// Opens the details of MissionEntry0 and taps cards 1 to 3, which the deploy test expects
        /// to be Chloe, Sparky and Cluck.
        /// </summary>
        const string PickThree = "call MissionEntry0/MissionEntry.ShowMissionDetails; wait 1; call Pointer.Tap CollectionCard (1) Interact; call Pointer.Tap CollectionCard (2) Interact; call Pointer.Tap CollectionCard (3) Interact";

        [Fact]
        public void ListSortsCompleteActiveInactiveLockedAndBadgesTheCompletedOne()
        {
            // Mission 2 began 120 minutes ago and is expected to be finished, while mission 3
            // began 10 minutes ago and is still running.
            using (var run = Run(50, "2 120 60 Hurg Scorch Boaris", "3 10 50 Chloe Sparky Cluck"))
            {
                string output = GameRun.After(run.Play(List + "; show"), "show");
                Assert.Contains("MissionsButton/notification/Label: MISSION COMPLETE!", output);
                Assert.Contains(Entries + "MissionEntry1/durationLabel: Completed", output);
                Assert.Contains(Entries + "MissionEntry1/resultButton/Label: RESULTS", output);
                // Ten minutes into mission 3 the label should read 1 h 49 min. Only hours and
                // minutes are checked because the seconds move while the script plays.
                Assert.Contains(Entries + "MissionEntry2/durationLabel: 01:49:", output);
                Assert.Contains(Entries + "MissionEntry2/speedUpButton/Label: SPEED UP", output);
                Assert.Contains(Entries + "MissionEntry0/durationLabel: 00:30:00", output);
                Assert.Contains(Entries + "MissionEntry0/setupButton/Label: SET UP", output);
                // At player level 3 the last entry is locked behind level 5 and shows a notice
                // instead of a setup button.
                Assert.Contains(Entries + "MissionEntry3/levelRequirementNotice/levelRequirementLabel: Requires level 5", output);
                Assert.DoesNotContain("MissionEntry3/setupButton", output);
                // Finds where each entry's name first appears, taken in the order 1, 2, 0, 3.
                // Rising positions prove the list sorts completed, active, idle, then locked, and
                // the failure message prints the positions.
                int[] at = Array.ConvertAll(new[] { 1, 2, 0, 3 }, i => output.IndexOf(Entries + "MissionEntry" + i + "/nameLabel"));
                Assert.True(at[0] < at[1] && at[1] < at[2] && at[2] < at[3], string.Join(",", at));
            }
        }

        [Fact]
        public void DetailsRateFollowsUpToThreeFreeUnlockedHeroes()
        {
            // Only Hurg is out, on mission 2, so Chloe, Sparky, Cluck, Scorch and Boaris are free.
            using (var run = Run(50, "2 120 60 Hurg"))
            {
                // Cards 0, 4 and 7 (team, on mission, locked) are tapped first and must change
                // nothing. Chloe is picked next, then two more heroes. A fourth tap on card 5 goes
                // past the limit, and a last tap on card 1 drops Chloe.
                string output = run.Play(List + "; call MissionEntry0/MissionEntry.ShowMissionDetails; wait 1; show"
                    + "; call Pointer.Tap CollectionCard (0) Interact; call Pointer.Tap CollectionCard (4) Interact; call Pointer.Tap CollectionCard (7) Interact"
                    + "; call Pointer.Tap CollectionCard (1) Interact; show; call Pointer.Tap CollectionCard (2) Interact; call Pointer.Tap CollectionCard (3) Interact"
                    + "; call Pointer.Tap CollectionCard (5) Interact; show; call Pointer.Tap CollectionCard (1) Interact; show");
                // Splitting on the echoed show command makes shows[1] to shows[4] the text after
                // each of the four snapshots; shows[0] is everything before the first.
                string[] shows = output.Split("> show");
                Assert.Contains("MissionDetailsMenu/missionTitleLabel: Scouting Run", shows[1]);
                // With no hero picked the rate reads 40. Chloe alone lifts it to 47, three heroes
                // to 60, and dropping Chloe leaves the other two at 53.
                Assert.Contains("MissionDetailsMenu/successRateLabel: 40", shows[1]);
                Assert.Contains("MissionDetailsMenu/COMBATRating: F", shows[1]);
                // Team (Buddy), on mission (Hurg) and locked (Bubbles) can't go; Chloe can.
                Assert.Equal(3, shows[1].Split("Not Selectable").Length - 1);
                Assert.Contains("MissionDetailsMenu/successRateLabel: 47", shows[2]);
                Assert.Contains("MissionDetailsMenu/successRateLabel: 60", shows[3]);
                Assert.Contains("MissionDetailsMenu/MEDICRating: S", shows[3]);
                Assert.Contains(Cards + "(3)/selectedIcon/Label: SELECTED", shows[3]);
                // Card 5 was tapped with three heroes already chosen, so it stays unselected.
                Assert.DoesNotContain(Cards + "(5)/selectedIcon", shows[3]);
                Assert.Contains("MissionDetailsMenu/successRateLabel: 53", shows[4]);
                Assert.DoesNotContain(Cards + "(1)/selectedIcon", shows[4]);
            }
        }

        [Fact]
        public void DeploySavesTheMissionAndItsHeroesGoOnMission()
        {
            using (var run = Run(50, "2 120 60 Hurg Scorch Boaris"))
            {
                // A second tap on DEPLOY, once the team is cleared, deploys nothing more.
                string played = run.Play(List + "; " + PickThree + "; call MissionDeployButton/Button.OnPointerClick null; wait 1; show"
                    + "; call GenericPromptManager.RespondYes; call MissionDeployButton/Button.OnPointerClick null; wait 1");
                // The deploy prompt names the three picked heroes, and the entry switches to SPEED
                // UP right away.
                string output = GameRun.After(played, "show");
                Assert.Contains("GenericPrompt/titleText: Mission Control", output);
                Assert.Contains("GenericPrompt/bodyText: Chloe, Sparky and Cluck are on their way!", output);
                Assert.Contains(Entries + "MissionEntry0/speedUpButton/Label: SPEED UP", output);
                // Covers the second DEPLOY tap made after the prompt was answered.
                Assert.DoesNotContain("Exception", played);
                // A second Play on the same run starts again from the saved data, so the deploy
                // must have been stored. The steps after clock 3 collect the mission's results.
                string again = run.Play(List + "; show; clock 3; wait 2; call MissionEntry0/MissionEntry.GetMissionResults; wait 20; show");
                // Cutting at the echoed clock command keeps only the first snapshot, taken before
                // the clock step.
                string listed = GameRun.After(again.Substring(0, again.IndexOf("> clock")), "show");
                // The entry showed 00:30:00 before deploy and is now expected to be under 30
                // minutes, so the stored start time is counted across launches.
                Assert.Contains(Entries + "MissionEntry0/durationLabel: 00:29:", listed);
                // Cards 1 and 3, Chloe and Cluck, carry the ON MISSION tag, which checks both ends
                // of the picked three.
                Assert.Contains(Cards + "(1)/mainRoot/MISSION/Label: ON MISSION", listed);
                Assert.Contains(Cards + "(3)/mainRoot/MISSION/Label: ON MISSION", listed);
                // Once results are collected, the entry returns to SET UP for a new deployment.
                Assert.Contains(Entries + "MissionEntry0/setupButton/Label: SET UP", GameRun.After(again, "show"));
            }
        }

        [Fact]
        public void SpeedUpSpendsCrystalsByTimeLeftOrSaysThereAreTooFew()
        {
            // Asks to speed up MissionEntry0, snapshots the prompt, accepts it, then snapshots the
            // result.
            const string speedUp = List + "; call MissionEntry0/MissionEntry.SpeedUpMission; show; call GenericPromptManager.RespondYes; wait 1; show";
            using (var run = Run(1000, "1 0 60 Chloe Sparky Cluck"))
            {
                string output = run.Play(speedUp);
                // The mission has just begun, so speeding it up is priced at 600 crystals. 1000
                // minus 600 leaves the 400 asserted next, and the results menu opens at once.
                Assert.Contains("GenericPrompt/bodyText: Finish this mission now for 600 Hex Crystals?", output);
                string end = GameRun.After(output, "show");
                Assert.Contains("crystalText: 400", end);
                Assert.Contains("MissionResultsMenu", end);
            }
            // With only 50 crystals the same request is refused: the prompt says there are too
            // few, the balance stays at 50 and no results menu opens.
            using (var run = Run(50, "1 0 60 Chloe Sparky Cluck"))
            {
                string end = GameRun.After(run.Play(speedUp), "show");
                Assert.Contains("GenericPrompt/bodyText: You do not have enough Hex Crystals.", end);
                Assert.Contains("crystalText: 50", end);
                Assert.DoesNotContain("MissionResultsMenu", end);
            }
        }

        [Fact]
        public void ResultsAfterTheTimeFreeTheHeroesAndGrantFullOrHalfRewards()
        {
            // Rates far out of reach of the log values make one mission succeed and the other fail.
            using (var run = Run(50, "1 0 500 Chloe Sparky Cluck", "3 0 -500 Hurg Scorch Boaris"))
            {
                // The first show comes after clock 3, when both missions offer RESULTS. Mission 1
                // (MissionEntry0) is collected and its chest opened first, then mission 3
                // (MissionEntry2).
                string output = run.Play(List + "; clock 3; wait 2; show; call MissionEntry0/MissionEntry.GetMissionResults; wait 20; show"
                    + "; call MissionResultsManager.EndMission; call RewardManager.OpenChest; wait 5; show"
                    + "; call MissionEntry2/MissionEntry.GetMissionResults; wait 20; call MissionResultsManager.EndMission; call RewardManager.OpenChest; wait 5; show");
                string[] shows = output.Split("> show");
                Assert.Contains(Entries + "MissionEntry0/resultButton/Label: RESULTS", shows[1]);
                Assert.Contains(Entries + "MissionEntry2/resultButton/Label: RESULTS", shows[1]);
                Assert.Contains("contentRect/EventLogTemplate(Clone)/logLabel: The team sets out on the mission.", shows[2]);
                // More than ten pieces means the results playback wrote at least ten hero log
                // lines.
                Assert.True(shows[2].Split("HeroLogTemplate(Clone)/logLabel").Length > 10);
                Assert.Contains("missionSuccessPanel/Label: MISSION SUCCESS", shows[2]);
                Assert.Contains("goldText: 600", shows[2]);
                // Collecting mission 1 frees Chloe on card 1, while Hurg on card 4 stays out until
                // mission 3 is collected.
                Assert.DoesNotContain(Cards + "(1)/mainRoot/MISSION", shows[2]);
                Assert.Contains(Cards + "(4)/mainRoot/MISSION", shows[2]);
                Assert.Contains(Entries + "MissionEntry0/setupButton/Label: SET UP", shows[2]);
                // shows[3] follows the first chest, whose reward card shows a quantity of two.
                Assert.Contains("RewardCard(Clone)/quantityLabel: x2", shows[3]);
                Assert.Contains("missionFailedPanel/Label: MISSION FAILED", shows[4]);
                // The failed mission's chest holds 75 coins and 20 experience. 600 gold plus 75
                // gives the 675 asserted next.
                Assert.Contains("RewardCard(Clone)/hexCoinQuantityLabel: 75", shows[4]);
                Assert.Contains("RewardCard(Clone)/expQuantityLabel: 20", shows[4]);
                Assert.Contains("goldText: 675", shows[4]);
                // With both missions collected no entry is complete, so the hub badge is gone.
                Assert.DoesNotContain("MISSION COMPLETE!", shows[4]);
            }
        }
    }
}
