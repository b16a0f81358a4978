// Shop jobs: daily hero cards, items and chests through the purchase dialog, store purchases, starter pack, special offer, drop rates.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using Newtonsoft.Json;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Each test seeds a player through GameRun and plays a script of semicolon-separated commands
    /// (call, wait, clock, show). It then asserts on the printed output, taking slices between
    /// command markers to read the open menus and label texts at one moment.
    /// </summary>
    public class ShopTests
    {
        /// <summary>
        /// Counts non-overlapping occurrences of part as literal text; Regex.Escape keeps
        /// characters such as the dots in "Validating by platform..." from acting as wildcards.
        /// </summary>
        static int Count(string text, string part) { return Regex.Matches(text, Regex.Escape(part)).Count; }

        /// <summary>Won C0L2 (progress 3) and left at its victory screen: back in the hub, the player meets the dialog that starts the starter pack.</summary>
        static void WonC0L2(PlayerData p) { p.progress = 3; p.mainTriggers = new List<bool> { true, true, true, true }; }

        /// <summary>Reads that dialog line by line to its end, which starts the starter pack.</summary>
        const string StarterPackDialog = "wait 3; call DialogRenderer.Interact; wait 3; call DialogRenderer.Interact";

        /// <summary>
        /// The card's price rises with each unit bought, with the first two units costing 50 + 100
        /// = 150 and the third 200. Gold therefore falls from 500 to 350 and then 150, and after
        /// three units the card is sold out until a day passes.
        /// </summary>
        [Fact]
        public void DailyCardsSellAtTheRisingPriceUntilSoldOutAndRefreshAfterADay()
        {
            using (var run = new GameRun().Seed(p =>
            {
                p.currentDailyCards = new List<string> { "Chloe", "Hurg", "Boaris" };
                // Today's date here starts the 24-hour period that clock 24 later runs out, after
                // which the card is back to 3 left at 50.
                p.lastDailyCardsEvent = TimeTools.ConvertDateTimeToString(DateTime.Today);
            }))
            {
                // Plus, plus, minus leaves the bulk counter at x2, so the first purchase buys two
                // units and the second buys the last one. The third attempt meets the sold-out
                // prompt, which is dismissed before the clock advances a day.
                string output = run.Play(GameRun.ToHub + "; call ScrollSwipeManager.FocusPanel 0; wait 2"
                    + "; call CommonDailyCard/Purchasable.TryToBuy; call PurchaseMenuManager.AddBulkCounter; call PurchaseMenuManager.AddBulkCounter; call PurchaseMenuManager.SubtractBulkCounter; show"
                    + "; call PurchaseMenuManager.Purchase; call RewardManager.OpenChest; wait 5; show"
                    + "; call RewardManager.CloseMenu; call CommonDailyCard/Purchasable.TryToBuy; call PurchaseMenuManager.Purchase; call RewardManager.CloseMenu"
                    + "; call CommonDailyCard/Purchasable.TryToBuy; show; call GenericPromptManager.RespondYes; clock 24; wait 2; show");
                // This slice reads the purchase dialog after the counter changes and before
                // Purchase, so it shows the x2 total.
                string dialog = GameRun.After(output, "call PurchaseMenuManager.SubtractBulkCounter");
                Assert.Contains("PurchaseMenu/bulkCounter/bulkCounterLabel: x2", dialog);
                Assert.Contains("PurchaseMenu/costLabel: 150", dialog);
                string bought = GameRun.After(output, "call RewardManager.OpenChest");
                Assert.Contains("goldText: 350", bought);
                Assert.Contains("rewardNameLabel: CHLOE", bought);
                Assert.Contains("CommonDailyCard/costLabel: 200", bought);
                Assert.Contains("CommonDailyCard/quantityLabel: 1 left", bought);
                // Taken after the third TryToBuy, so gold reflects all three units (350 - 200 =
                // 150) and the prompt is the sold-out one.
                string soldOut = GameRun.After(output, "call CommonDailyCard/Purchasable.TryToBuy");
                Assert.Contains("goldText: 150", soldOut);
                Assert.Contains("bodyText: There are no more items to buy.", soldOut);
                // The last show follows clock 24, so stock and price have reset.
                string refreshed = GameRun.After(output, "show");
                Assert.Contains("CommonDailyCard/quantityLabel: 3 left", refreshed);
                Assert.Contains("CommonDailyCard/costLabel: 50", refreshed);
            }
        }

        /// <summary>
        /// Gold 500 and 50 crystals pay for the chests, the coin pack and the loot item. The slices
        /// check each chest's contents and that the legendary chest is refused with the Hex Coins
        /// prompt.
        /// </summary>
        [Fact]
        public void ChestsCoinsAndLootAreBoughtThroughThePurchaseDialog()
        {
            using (var run = new GameRun().Seed(p => { p.gold = 500; p.crystals = 50; }))
            {
                // Every purchase ends with CloseMenu before the next TryToBuy, and the slices
                // below use that CloseMenu as the end marker of one purchase.
                string output = run.Play(GameRun.ToHub
                    + "; call RAREChest/Purchasable.TryToBuy; call PurchaseMenuManager.Purchase; call RewardManager.SpeedUpReward; call RewardManager.OpenChest; wait 10; show"
                    + "; call RewardManager.CloseMenu; call COMMONChest/Purchasable.TryToBuy; call PurchaseMenuManager.Purchase; call RewardManager.SpeedUpReward; call RewardManager.OpenChest; wait 10; show"
                    + "; call RewardManager.CloseMenu; call Coin0/Purchasable.TryToBuy; call PurchaseMenuManager.Purchase; call RewardManager.CloseMenu"
                    + "; call LootItem/Purchasable.TryToBuy; call PurchaseMenuManager.Purchase; call RewardManager.SpeedUpReward; call RewardManager.OpenChest; wait 3; show"
                    + "; call RewardManager.CloseMenu; call LEGENDARYChest/Purchasable.TryToBuy; call PurchaseMenuManager.Purchase; show");
                // Cut after the rare chest's purchase, up to the next CloseMenu, then after its
                // show, so only the opened rare chest's labels remain.
                string rare = GameRun.After(GameRun.After(output, "call RAREChest/Purchasable.TryToBuy").Split("> call RewardManager.CloseMenu")[0], "show");
                foreach (string hero in new[] { "BUDDY", "CHLOE", "SPARKY", "CLUCK", "HURG", "SCORCH" })
                    Assert.Contains("rewardNameLabel: " + hero, rare);
                // Six heroes, each at x10, so exactly six x10 quantity labels.
                Assert.Equal(6, Count(rare, "quantityLabel: x10"));
                string common = GameRun.After(output, "call COMMONChest/Purchasable.TryToBuy").Split("> call RewardManager.CloseMenu")[0];
                // The common chest gives four stacks of x2 and nothing of rare rarity.
                Assert.Equal(4, Count(common, "quantityLabel: x2"));
                Assert.DoesNotContain("rarityLabel: RARE", common);
                string loot = GameRun.After(output, "call LootItem/Purchasable.TryToBuy").Split("> call RewardManager.CloseMenu")[0];
                // Across the chests, the coin pack and the loot item, gold has gone from 500 to
                // 1075 and crystals from 50 to 30.
                Assert.Contains("goldText: 1075", loot);
                Assert.Contains("crystalText: 30", loot);
                Assert.Contains("rewardNameLabel: STICKY STUFF", loot);
                // The final show follows the legendary attempt, which is refused with gold
                // unchanged at 1075, so nothing was charged.
                string noCoin = GameRun.After(output, "show");
                Assert.Contains("bodyText: You do not have enough Hex Coins.", noCoin);
                Assert.Contains("goldText: 1075", noCoin);
            }
        }

        /// <summary>
        /// Without the paid flag, a store purchase is declined in the IAP layer. A PaymentDeclined
        /// prompt appears, crystals stay at 50 and no validation line is printed.
        /// </summary>
        [Fact]
        public void StorePurchasesAreDeclinedAndGrantNothing()
        {
            using (var run = new GameRun().Seed(p => { p.crystals = 50; }))
            {
                string output = run.Play(GameRun.ToHub + "; call Crystal0/Button.OnPointerClick null; wait 1; show");
                Assert.Contains("IAP: purchase crystal0 declined", output);
                Assert.Contains("bodyText: PaymentDeclined", output);
                Assert.Contains("crystalText: 50", GameRun.After(output, "show"));
                Assert.DoesNotContain("Validating", output);
            }
        }

        /// <summary>
        /// With IAPButton.TestPaid set, purchases report paid and then go through validation. Each
        /// purchase is validated once, neither adds crystals, and the shown prompt reports a
        /// fraudulent purchase.
        /// </summary>
        [Fact]
        public void PaidStorePurchasesGoOnlyThroughPurchaseValidator()
        {
            // Console.Out is kept so finally can restore it; while the script runs, console output
            // goes into log alongside what Program.Run writes there.
            var console = Console.Out;
            var log = new StringWriter();
            // WonC0L2 makes the starter pack dialog reachable, so StarterPackBuyButton exists when
            // the script clicks it.
            using (var run = new GameRun().Seed(p => { WonC0L2(p); p.crystals = 50; }))
            {
                Environment.SetEnvironmentVariable("GAME_DATA_DIR", run.DataDir);
                Host.Reset();
                IAPButton.TestPaid = true;
                try
                {
                    Console.SetOut(log);
                    // Replacing "; " with newlines hands Program.Run one command per line, ending
                    // with quit.
                    Player.Program.Run(new StringReader((GameRun.ToHub + "; " + StarterPackDialog + "; wait 1; call Crystal0/Button.OnPointerClick null; wait 1"
                        + "; call StarterPackBuyButton/Button.OnPointerClick null; wait 1; show; quit").Replace("; ", "\n")), log);
                }
                finally
                {
                    // Undone in finally even if Run throws, since TestPaid, Host and Console.Out
                    // are shared by the whole process and would otherwise carry into other tests.
                    IAPButton.TestPaid = false;
                    Host.Reset();
                    Console.SetOut(console);
                }
                string output = log.ToString();
                Assert.Contains("IAP: purchase crystal0 paid", output);
                Assert.Contains("IAP: purchase starter_pack paid", output);
                // Two purchases and two validation lines, so each paid purchase is validated
                // exactly once.
                Assert.Equal(2, Count(output, "Validating by platform..."));
                string shown = GameRun.After(output, "show");
                Assert.Contains("crystalText: 50", shown);
                Assert.Contains("bodyText: Security Exception: Fraudulent purchase detected.", shown);
            }
        }

        /// <summary>
        /// Wins the boss level, claims the chest and level-up rewards, then reads the dialog that
        /// opens the starter pack.
        /// </summary>
        [Fact]
        public void StarterPackIsOfferedAfterC0L2sWinFor48HoursAndItsPurchaseIsDeclined()
        {
            // C0L1's rewards were closed, so Sparky's dialog is marked seen; C0L2 is won later from the level select.
            using (var run = CombatExtrasTests.Team())
            {
                Converter<string, string> turn = aim => CombatExtrasTests.TurnAt(aim) + "; wait 5";   // a round's end and cascade may outlast a turn's 15 s
                // Three turns, two supers with a wait after each, then seven more turns win the
                // level; each aim string goes through CombatExtrasTests.TurnAt.
                string win = string.Join("; ", Array.ConvertAll(new[] { "0 9", "1 9", "-2 9" }, turn))
                    + "; call Super0/SuperButton.ActivateSuper; wait 4; call Super2/SuperButton.ActivateSuper; wait 4; "
                    + string.Join("; ", Array.ConvertAll(new[] { "-5 3", "5 5", "4 9", "-4 5", "-2 9", "-4 9", "4 5" }, turn));
                string output = run.Play(GameRun.ToHub + "; " + CombatExtrasTests.ToBossLevel + "; wait 10; " + win
                    + "; wait 2; call RewardManager.ShowRewardMenu; call RewardManager.OpenChest; wait 3; call RewardManager.CloseMenu; wait 1"
                    + "; call LevelUpManager.ClaimReward; call RewardManager.OpenChest; wait 3; call RewardManager.CloseMenu; wait 5; show"
                    + "; call ScrollSwipeManager.FocusPanel 1; wait 1; call ScrollSwipeManager.FocusPanel 2; " + StarterPackDialog + "; wait 2; show"
                    + "; call StarterPackBuyButton/Button.OnPointerClick null; wait 1; show; call GenericPromptManager.RespondYes; clock 49; wait 2; show");
                // Index 0 holds everything before the first show, so shows[1] is the state just
                // after the rewards are closed.
                string[] shows = output.Split("> show");
                Assert.Contains("scene: Menu", shows[1]);
                // Right after the win the hub has no starter pack button; it appears only once the
                // dialog has been read.
                Assert.DoesNotContain("StarterPackButton/", shows[1]);
                Assert.Contains("menus: MainHubMenu, NavigationMenu, StarterPackMenu\n", shows[2]);
                // Just under 48 hours: "47:59:5" matches seconds 50 to 59, allowing a few seconds
                // to pass after the offer starts.
                Assert.Contains("StarterPackMenu/timerLabel: 47:59:5", shows[2]);
                Assert.Contains("StarterPackButton/timerLabel: 47:59:5", shows[2]);
                Assert.Contains("crystalQuantityLabel: 300", shows[2]);
                Assert.Contains("coinQuantityLabel: 5000", shows[2]);
                Assert.Contains("heroQuantityLabel: x10", shows[2]);
                // The click comes after the second show, so its IAP log line lands in this slice.
                Assert.Contains("IAP: purchase starter_pack declined", shows[2]);
                Assert.Contains("bodyText: PaymentDeclined", shows[3]);
                // The trailing newline pins the whole value, so 70 cannot match the start of a
                // longer number.
                Assert.Contains("crystalText: 70\n", shows[3]);
                Assert.Contains("goldText: 700\n", shows[3]);
                // clock 49 passes the 48-hour window, and the button is gone.
                Assert.DoesNotContain("StarterPackButton/", shows[4]);
            }
        }

        [Fact]
        public void SpecialOfferShowsWhenGameConfigNamesOneForAnEligiblePlayer()
        {
            // Same progress and triggers as WonC0L2, so the player is eligible for the offer.
            using (var run = new GameRun().Seed(p => { p.progress = 3; p.mainTriggers = new List<bool> { true, true, true, true }; }))
            {
                Directory.CreateDirectory(Path.Combine(run.DataDir, "playfab"));
                // device-id ties this device to the shop-test account, which server.json maps to
                // user SHOPTEST holding the offer in its read-only data.
                File.WriteAllText(Path.Combine(run.DataDir, "playfab", "device-id"), "shop-test");
                // Offer 1, not purchased, started a day back. With 1d 23h 59m still shown, it runs
                // about three days from its start, so clock 48 moves past its end.
                var offer = new Dictionary<string, string>
                {
                    { "SpecialOffer", "1" }, { "SpecialOfferPurchased", "0" },
                    { "SpecialOfferStartDate", DateTime.Now.AddDays(-1).ToString("yyyy-MM-ddTHH:mm:ss") },
                };
                File.WriteAllText(Path.Combine(run.DataDir, "playfab", "server.json"), JsonConvert.SerializeObject(new
                {
                    Accounts = new Dictionary<string, string> { { "shop-test", "SHOPTEST" } },
                    Users = new Dictionary<string, object> { { "SHOPTEST", new { ReadOnlyData = offer } } },
                }));
                string output = run.Play(GameRun.ToHub + "; show; clock 48; wait 2; show");
                // Splitting at the clock command keeps only the output up to the first show.
                string shown = GameRun.After(output.Split("> clock")[0], "show");
                Assert.Contains("SpecialOffer/specialOfferGroup/timerLabel: 1d 23h 59m", shown);
                Assert.Contains("Special_Offer1/contentLabel: +2500 Hex Crystals", shown);
                Assert.Contains("Special_Offer1/quantityLabel: 1 left", shown);
                Assert.DoesNotContain("Special_Offer1", GameRun.After(output, "show"));
            }
        }

        /// <summary>
        /// The drop rates menu prints each hero's name, rarity and percentage on consecutive lines.
        /// </summary>
        [Fact]
        public void DropRatesListEachHeroWithItsRarityAndChance()
        {
            using (var run = new GameRun().Seed(null))
            {
                string shown = GameRun.After(run.Play(GameRun.ToHub + "; call DropRatesButton/MenuButton.ShowMenu ProbabilityMenu; wait 1; show"), "show");
                Assert.Contains("ProbabilityMenu", shown);
                // Removing \r lets the expected lines, joined with \n, match whatever line endings
                // the output has. The full path and two-space indent tie each rarity and
                // percentage to the hero name just above.
                Assert.Contains("heroNameLabel: CLUCK\n  Canvas/ProbabilityMenu/contentPanel/ProbabilityEntry(Clone)/rarityLabel: COMMON\n  Canvas/ProbabilityMenu/contentPanel/ProbabilityEntry(Clone)/percentageLabel: 25.00%", shown.Replace("\r", ""));
                Assert.Contains("heroNameLabel: SCORCH\n  Canvas/ProbabilityMenu/contentPanel/ProbabilityEntry(Clone)/rarityLabel: RARE\n  Canvas/ProbabilityMenu/contentPanel/ProbabilityEntry(Clone)/percentageLabel: 50.00%", shown.Replace("\r", ""));
                Assert.Contains("heroNameLabel: BUBBLES\n  Canvas/ProbabilityMenu/contentPanel/ProbabilityEntry(Clone)/rarityLabel: LEGENDARY\n  Canvas/ProbabilityMenu/contentPanel/ProbabilityEntry(Clone)/percentageLabel: 100.00%", shown.Replace("\r", ""));
            }
        }
    }
}
