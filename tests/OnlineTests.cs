// Online jobs: mailbox, news, special event menus, event shop, leaderboard, prize table, KTPlay.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Each test seeds a GameRun and writes the server files it needs into the run's data directory
    /// before playing. It then plays a command script and checks the printed snapshots and log
    /// lines.
    /// </summary>
    public class OnlineTests
    {
        /// <summary>The PlayFab stand-in's server as it is before the launch: this device's account is "ME".</summary>
        static void Server(GameRun run, Dictionary<string, object> users)
        {
            // The server files sit in a playfab folder inside the run's data directory, the same
            // folder TitleData writes to.
            string dir = Path.Combine(run.DataDir, "playfab");
            Directory.CreateDirectory(dir);
            // The device id written here must match the key under Accounts, which maps this device
            // to the user record "ME" in Users.
            File.WriteAllText(Path.Combine(dir, "device-id"), "device");
            // Users is keyed by user id, and its values are the anonymous records built by Items
            // and Score, serialized as they stand.
            File.WriteAllText(Path.Combine(dir, "server.json"), JsonConvert.SerializeObject(new { Accounts = new { device = "ME" }, Users = users }));
        }

        /// <summary>A player who has won C0L0 and C0L1 and met the campaign's dialogs (progress 2), for whom the special event is open.</summary>
        internal static void WonC0L1(PlayerData p) { p.progress = 2; p.mainTriggers = new List<bool> { true, true, true, true }; }

        /// <summary>The server's operator changes the server's title data before the launch.</summary>
        internal static void TitleData(GameRun run, Action<JObject> change)
        {
            // Starts from the title data copied next to the test binaries, so a change edits only
            // the fields it touches and the rest keeps the values in that copy.
            var titleData = JObject.Parse(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "PlayFab", "title-data.json")));
            change(titleData);
            // The folder may not exist yet when Server has not been called, so it is created
            // before the write.
            Directory.CreateDirectory(Path.Combine(run.DataDir, "playfab"));
            File.WriteAllText(Path.Combine(run.DataDir, "playfab", "title-data.json"), titleData.ToString());
        }

        /// <summary>The server's operator switches the special event to the leaderboard one (event type 1).</summary>
        internal static void LeaderboardEvent(GameRun run) { TitleData(run, t => t["Data"]["SpecialEventData"]["eventType"] = 1); }

        static object Items(params string[] classes)
        {
            // Each class name serves as both item id and class, and its index gives a distinct
            // instance id. For example, Items("A", "B") yields instances I0 and I1, each with one
            // use left.
            return classes.Select((c, i) => new { ItemId = c, ItemInstanceId = "I" + i, ItemClass = c, CatalogVersion = "Master", RemainingUses = 1 }).ToList();
        }

        static object Score(string name, int score)
        {
            // Builds a user record whose only statistic is Dominance, the score the leaderboard
            // test ranks by.
            return new { DisplayName = name, Statistics = new Dictionary<string, int> { { "Dominance", score } } };
        }

        [Fact]
        public void MailboxListsItemsClaimsThemAndOpensContainers()
        {
            using (var run = new GameRun().Seed(WonC0L1))
            {
                // ME's inventory holds two mail items. The assertions expect the first to show as
                // 300 Hex Coins and the second as a 2nd place prize.
                Server(run, new Dictionary<string, object> { { "ME", new { Inventory = Items("HCO.300", "PRZ02") } } });
                // The first claim takes the coins and the second opens the prize, which adds two
                // new items; the last two claims take those. Each RewardManager.CloseMenu
                // dismisses the reward shown by the claim before it.
                string output = run.Play(GameRun.ToHub + "; show; call MailboxButton.StartRequestMail; wait 1; show"
                    + "; call MailboxItem.ClaimItem; wait 1; show; call RewardManager.CloseMenu; call MailboxItem.ClaimItem; wait 1; show"
                    + "; call MailboxItem.ClaimItem; wait 1; call RewardManager.CloseMenu; call MailboxItem.ClaimItem; wait 1; call RewardManager.CloseMenu"
                    + "; call MailboxManager.CloseMailbox; wait 1; show");
                string[] shows = output.Split("> show");
                Assert.Contains("MailboxButton/noticeBadge/Label: NEW MAIL", shows[1]);
                Assert.Contains("MailboxItem(Clone)/itemQuantity: x300", shows[2]);
                Assert.Contains("MailboxItem(Clone)/annotation: You received Hex Coins!", shows[2]);
                Assert.Contains("MailboxItem(Clone)/annotation: Prize for 2nd place!\\nCongratulations!", shows[2]);
                // Claiming the 300 coins brings gold to 800, and the later 500 coin item raises it
                // to the 1300 checked in shows[5].
                Assert.Contains("goldText: 800", shows[3]);
                Assert.DoesNotContain("itemQuantity: x300", shows[3]);
                Assert.Contains("MailboxItem(Clone)/itemQuantity: x50", shows[4]);
                Assert.Contains("MailboxItem(Clone)/itemQuantity: x500", shows[4]);
                Assert.DoesNotContain("Prize for 2nd place", shows[4]);
                Assert.Contains("goldText: 1300", shows[5]);
                Assert.Contains("crystalText: 100", shows[5]);
                // With every item claimed and the mailbox closed, the hub badge is gone.
                Assert.DoesNotContain("NEW MAIL", shows[5]);
            }
        }

        [Fact]
        public void HubShowsNewsLeaderboardAroundThePlayerAndPrizes()
        {
            using (var run = new GameRun().Seed(WonC0L1))
            {
                // ME has an empty display name and a score between ACE's and BOB's.
                Server(run, new Dictionary<string, object> { { "ME", Score("", 400) }, { "P2", Score("ACE", 900) }, { "P3", Score("BOB", 100) } });
                // Switches the event to the leaderboard type, so the event button opens the
                // leaderboard menu.
                LeaderboardEvent(run);
                string output = run.Play(GameRun.ToHub + "; call NewsRenderer.RefreshNews; wait 1; call SpecialEventButton.ShowSpecialEventMenu; wait 1; show"
                    + "; call PrizeTableManager.StartRequestPrizeTable; wait 1; show");
                string[] shows = output.Split("> show");
                Assert.Contains("NewsPanel/newsLabel: <b>Welcome, hero!</b>\\nSticky Week runs now", shows[1]);
                Assert.Contains("menus: MainHubMenu, NavigationMenu, LeaderboardMenu", shows[1]);
                // In .NET regex a dot does not match a newline, so each .* stays within one line.
                // The rank, name and score lines must therefore be adjacent and in this order, and
                // the blank name is shown as PLAYER ME.
                Assert.Matches("RANK 1\n.*nameLabel: ACE\n.*scoreLabel: 900\n.*RANK 2\n.*nameLabel: PLAYER ME\n.*scoreLabel: 400\n.*RANK 3\n.*nameLabel: BOB\n.*scoreLabel: 100", shows[1]);
                Assert.Contains("LeaderboardMenu/challengeTimeLabel: Ends in ", shows[1]);
                Assert.Contains("menus: MainHubMenu, NavigationMenu, PrizeTableMenu", shows[2]);
                // The prize table is expected to open on first place, with its coin and crystal
                // amounts on consecutive lines.
                Assert.Matches("rankLabel: 1ST PLACE\n.*firstPlaceLabel: FIRST PLACE\n.*hexCoinQuantityLabel: x5000\n.*hexCrystalQuantityLabel: x100", shows[2]);
                Assert.Contains("PrizeTableEntry(Clone)/rankLabel: 3RD PLACE", shows[2]);
            }
        }

        [Fact]
        public void OfflineTheOnlineButtonsShowTheirPrompts()
        {
            using (var run = new GameRun().Seed(WonC0L1))
            {
                // Offline, each button's prompt is answered with yes before the next button is
                // tried.
                string output = run.Play(GameRun.ToHub + "; show; call MailboxButton.StartRequestMail; wait 1; show; call GenericPromptManager.RespondYes"
                    + "; call LeaderboardManager.StartRequestLeaderboard; wait 1; show; call GenericPromptManager.RespondYes"
                    + "; call PrizeTableManager.StartRequestPrizeTable; wait 1; show; call GenericPromptManager.RespondYes"
                    + "; call KTPlayButton.ShowKTPlayCommunityMenu; wait 1; show; call GenericPromptManager.RespondYes"
                    + "; call KTPlayTopicLoader.LoadTopic 1001; wait 1; show", offline: true);
                string[] shows = output.Split("> show");
                // Without a connection the hub shows no event button.
                Assert.DoesNotContain("SpecialEventButton", shows[1]);
                Assert.Contains("bodyText: No internet connection. Please try again later.", shows[2]);
                Assert.Contains("bodyText: Not Logged In", shows[3]);
                Assert.Contains("bodyText: Cannot connect to the server", shows[4]);
                // The prize table request fails while the leaderboard menu opened in the previous
                // step is still listed.
                Assert.Contains("menus: MainHubMenu, NavigationMenu, LeaderboardMenu", shows[4]);
                Assert.Contains("bodyText: No internet connection", shows[5]);
                Assert.Contains("bodyText: No internet connection. Please try again later.", shows[6]);
                // No KTPlay log line means neither the community nor the topic was opened.
                Assert.DoesNotContain("KTPlay: ", output);
            }
        }

        [Fact]
        public void WinningANewEventLevelGivesItsFirstWinRewardAndEventLootForTheEventShop()
        {
            string fight = "";
            // Each of the two turns aims, presses, fires, then waits 15 seconds for the shot to
            // play out.
            for (int i = 0; i < 2; i++) fight += "; aim -2 9; call PlayerCursor.OnPointerDown null; wait 0.5; fire; wait 15";
            using (var run = new GameRun().Seed(p => { WonC0L1(p); p.crystals = 50; }))
            {
                // Picks episode 1, skips its tutorial and plays two turns, then opens the win
                // chest. It then returns to the event menu and buys the first shop card.
                string output = run.Play(GameRun.ToHub + "; call SpecialEventButton.ShowSpecialEventMenu; wait 1; call Episode (1)/SpecialEventEpisodeNode.SelectLevel"
                    + "; call EventCombatSetupManager.LoadLevel; wait 8; call DialogRenderer.SkipTutorial; wait 2" + fight
                    + "; call RewardManager.ShowRewardMenu; call RewardManager.OpenChest; wait 3; show; call RewardManager.CloseMenu; wait 3"
                    + "; call SpecialEventButton.ShowSpecialEventMenu; wait 1; call ShopButton/Button.OnPointerClick null; wait 1"
                    + "; call EventCard 0/Purchasable.TryToBuy; wait 1; call PurchaseMenuManager.Purchase; wait 1; show");
                // Cutting before CloseMenu isolates the snapshot taken on the reward screen.
                string won = GameRun.After(output.Substring(0, output.IndexOf("> call RewardManager.CloseMenu")), "show");
                // The first win raises crystals from the seeded 50 to 70, and the chest shows
                // STICKY STUFF, the event loot.
                Assert.Contains("crystalText: 70", won);
                Assert.Contains("rewardNameLabel: STICKY STUFF", won);
                string bought = GameRun.After(output, "show");
                Assert.Contains("goldText: 1000", bought);
                // The next test expects EventCard 0 to offer +500 Hex Coins with 3 left. One
                // purchase brings gold to 1000 and its stock to 2.
                Assert.Contains("EventCard 0/quantityLabel: 2 left", bought);
            }
        }

        [Fact]
        public void EventButtonOpensTheEventMenuItsShopAndALevelThatSpendsSpecialStamina()
        {
            using (var run = new GameRun().Seed(WonC0L1))
            {
                string output = run.Play(GameRun.ToHub + "; call SpecialEventButton.ShowSpecialEventMenu; wait 1; show"
                    + "; call SpecialEventEpisodeNode.SelectLevel; wait 1; show; call EventCombatSetupManager.CloseEventCombatSetupMenu"
                    + "; call ShopButton/Button.OnPointerClick null; wait 1; show"
                    + "; call EventShopManager.CloseEventShop; call SpecialEventEpisodeNode.SelectLevel; call EventCombatSetupManager.LoadLevel; wait 5; show");
                string[] shows = output.Split("> show");
                Assert.Contains("menus: MainHubMenu, NavigationMenu, EventMenu", shows[1]);
                Assert.Contains("EventMenu/titleLabel: STICKY WEEK", shows[1]);
                Assert.Contains("EventMenu/timerLabel: Ends in ", shows[1]);
                // Episode 1 costs one stamina and episode 2 costs two, each cost on the line right
                // after its episode label.
                Assert.Matches("Episode \\(1\\)/episodeLabel: EPISODE 1\n.*staminaLabel: 1\n", shows[1]);
                Assert.Matches("Episode \\(2\\)/episodeLabel: EPISODE 2\n.*staminaLabel: 2\n", shows[1]);
                Assert.Contains("specialStaminaText: 5/5", shows[1]);
                Assert.Contains("EventCombatSetupMenu/colorBonusLabel: RED", shows[2]);
                Assert.Contains("EventCombatSetupMenu/raceBonusLabel: PUFF", shows[2]);
                // The cost of one matches the drop from 5/5 to 4/5 special stamina checked after
                // the level loads.
                Assert.Contains("EventCombatSetupMenu/levelStaminaCostLabel: x1", shows[2]);
                Assert.Contains("menus: MainHubMenu, NavigationMenu, EventShopMenu", shows[3]);
                Assert.Contains("EventCard 0/contentLabel: +500 Hex Coins", shows[3]);
                Assert.Contains("EventCard 0/quantityLabel: 3 left", shows[3]);
                Assert.Contains("EventCard 1/contentLabel: +20 Hex Crystals", shows[3]);
                Assert.Contains("scene: Game", shows[4]);
                Assert.Contains("CombatInfo/chapterNameLabel: STICKY WEEK 1", shows[4]);
                Assert.Contains("specialStaminaText: 4/5", shows[4]);
            }
            // At progress 1 the player has not reached the event, so the hub shows no event
            // button.
            using (var run = new GameRun().Seed(p => p.progress = 1))
                Assert.DoesNotContain("SpecialEventButton", GameRun.After(run.Play(GameRun.ToHub + "; show"), "show"));
        }

        [Fact]
        public void ReopenedEventMenuShowsTheLevelsTheServerHoldsNow()
        {
            using (var run = new GameRun().Seed(WonC0L1))
            {
                // The between callback runs while the game stays up, and rest is then played in
                // the same session.
                string output = run.Play(GameRun.ToHub + "; call SpecialEventButton.ShowSpecialEventMenu; wait 1; show", between: () =>
                {
                    // The operator raises the first event level's energy cost while the game runs.
                    string path = Path.Combine(run.DataDir, "playfab", "title-data.json");
                    // Reads the title data from the run's folder and sets episode 1's cost to 3 in
                    // place of the 1 shown before.
                    var titleData = JObject.Parse(File.ReadAllText(path));
                    titleData["Data"]["EventLevel0"]["staminaCost"] = 3;
                    File.WriteAllText(path, titleData.ToString());
                }, rest: "call SpecialEventMenuManager.HideSpecialEventMenu; call SpecialEventButton.ShowSpecialEventMenu; wait 1; show");
                string[] shows = output.Split("> show");
                Assert.Matches("Episode \\(1\\)/episodeLabel: EPISODE 1\n.*staminaLabel: 1\n", shows[1]);
                // After the menu is closed and reopened, episode 1 shows 3 while episode 2 keeps
                // 2, so reopening reads the server's current data.
                Assert.Matches("Episode \\(1\\)/episodeLabel: EPISODE 1\n.*staminaLabel: 3\n", shows[2]);
                Assert.Matches("Episode \\(2\\)/episodeLabel: EPISODE 2\n.*staminaLabel: 2\n", shows[2]);
            }
        }

        [Fact]
        public void EventEndDateIsReadAlikeWhereTheDayComesFirst()
        {
            using (var run = new GameRun().Seed(WonC0L1))
            {
                // Writes a month-first end date whose middle field is 31, which cannot be a month,
                // so a day-first reading would reject it.
                TitleData(run, t => t["Data"]["SpecialEventData"]["endDate"] = "12/31/2100 12:00:00");
                // Plays under a locale that puts the day first. The button must still appear, and
                // the menu must open with a countdown and no exception.
                string output = run.Play(GameRun.ToHub + "; show; call SpecialEventButton.ShowSpecialEventMenu; wait 1; show", lang: "en_GB.UTF-8");
                string[] shows = output.Split("> show");
                Assert.Contains("SpecialEventButton/", shows[1]);
                Assert.Contains("menus: MainHubMenu, NavigationMenu, EventMenu", shows[2]);
                Assert.Contains("EventMenu/timerLabel: Ends in ", shows[2]);
                Assert.DoesNotContain("Exception", output);
            }
        }

        [Fact]
        public void KTPlayLogsInAtFirstLaunchAndItsCommunityGrantsRewards()
        {
            using (var run = new GameRun())
            {
                // With no seed, the first launch logs into KTPlay from the preloader and then into
                // the server with those credentials.
                string output = run.Play("wait 3; call Preloader.LaunchKTPlay; wait 4; show");
                Assert.Contains("Directly logging into playfab using KTPlay credentials", output);
                Assert.Contains("scene: Intro", GameRun.After(output, "show"));
                // Both the KTPlay user the game created and the server's data are read back from
                // the run's folder.
                string user = File.ReadAllText(Path.Combine(run.DataDir, "ktplay-user.json"));
                string server = File.ReadAllText(Path.Combine(run.DataDir, "playfab", "server.json"));
                // The server must hold a user keyed by the KTPlay userId and named after its
                // nickname. The space after the colon matches indented JSON.
                Assert.Contains("\"" + JsonConvert.DeserializeObject<KTUser>(user).userId + "\":", server);
                Assert.Contains("\"DisplayName\": \"" + JsonConvert.DeserializeObject<KTUser>(user).nickname + "\"", server);
            }
            using (var run = new GameRun().Seed(WonC0L1))
            {
                // Queues three community rewards before launch: 100 coins, 5 crystals and 10
                // stamina.
                File.WriteAllText(Path.Combine(run.DataDir, "ktplay-rewards.json"), "[{\"typeId\":\"Coin\",\"value\":100},{\"typeId\":\"Crystal\",\"value\":5},{\"typeId\":\"Stamina\",\"value\":10}]");
                // Opens a topic link and then the community, which grants the queued rewards in a
                // chest.
                string output = run.Play(GameRun.ToHub + "; call KTPlayTopicLoader.LoadTopic 1001; call KTPlayButton.ShowKTPlayCommunityMenu; wait 1; call RewardManager.OpenChest; wait 2; show");
                Assert.Contains("KTPlay: deep link ktplay://topic?topic_id=1001", output);
                Assert.Contains("KTPlay: community shown", output);
                string end = GameRun.After(output, "show");
                // Gold and crystals read 600 and 55 once the 100 coins and 5 crystals are added,
                // and the stamina arrives as a x10 reward card.
                Assert.Contains("goldText: 600", end);
                Assert.Contains("crystalText: 55", end);
                Assert.Contains("RewardCard(Clone)/staminaQuantityLabel: x10", end);
            }
        }
    }
}
