/*
 * Turns player actions into analytics events. After a one-second delay it subscribes to
 * PlayerActionTracker.OnPlayerAction, and PlayerEvent routes each action either to Unity Analytics
 * custom events or to PlayFab CloudScript calls through UpdateStatistics. Damage reported each
 * turn during combat builds up in two fields; it is averaged, sent and cleared when a victory or
 * defeat page is shown. On the first menu load after a 24-hour gap it also sends a snapshot of
 * resources and loot, with raw quantities bucketed into range labels. Every PlayFab call is
 * skipped while offline or logged out, and those values are not queued.
 */
using PlayFab;
using PlayFab.ClientModels;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Analytics;

/// <summary>
/// Holds methods and variables that sends events to Unity Analytics and PlayFab CloudScript
/// </summary>
public class AnalyticsManager : MonoBehaviour
{
    #region Variable Declaration
    /// <summary>
    /// Singleton reference set by the first instance to wake and read through Instance.
    /// </summary>
    static AnalyticsManager _instance;

    //Turn Average Damage Calculator
    private int turns = 0; //Turns it took to beat the level
    /// <summary>
    /// Holds the running damage total from RecordTotalDamages until ReportAverageDamage divides it
    /// by turns; both fields go back to zero after a report.
    /// </summary>
    private int averageDamage = 0; //The average damage you delivered relative to the turns you took to beat the level

    #endregion

    #region Properties
    public static AnalyticsManager Instance
    {
        get
        {
            return _instance;
        }
    }
    #endregion

    #region Unity Defaults
    /// <summary>
    /// Keeps one instance: the first to wake registers itself, and any later copy destroys its
    /// whole GameObject rather than just this component.
    /// </summary>
    private void Awake()
    {
        if (_instance == null)
        {
            _instance = this;
        }

        if (_instance != this)
        {
            Destroy(this.gameObject);
        }
    }

    private void OnEnable()
    {
        // Subscription waits one second, so actions raised in that first second after enabling are
        // not seen.
        Invoke("SubscribeToEvents", 1f);
    }

    private void OnDisable()
    {
        // Cancelling the pending Invoke stops a disable within that second from subscribing
        // afterwards; removing a handler that was never added leaves a C# event unchanged.
        CancelInvoke("SubscribeToEvents");
        UnsubscribeToEvents();
    }
    #endregion

    #region Event Subscriptions
    private void SubscribeToEvents()
    {
        PlayerActionTracker.OnPlayerAction += PlayerEvent;
    }

    private void UnsubscribeToEvents()
    {
        PlayerActionTracker.OnPlayerAction -= PlayerEvent;
    }
    #endregion

    #region Analytics Event Handlers
    /// <summary>
    /// Dispatches one tracked action. param carries action-specific strings by position, so each
    /// case reads only the indexes it expects and throws IndexOutOfRangeException if the caller
    /// sends fewer.
    /// </summary>
    private void PlayerEvent(PlayerAction action, params string[] param)
    {
        switch (action)
        {
            case PlayerAction.OnLoadedMenuScene:

                // Daily gate: if the last stamp is 23 hours old, nothing is sent; at 24 hours or
                // more the report goes out and the current UnbiasedTime becomes the new stamp, so
                // there is at most one report per 24 hours.
                if ((UnbiasedTime.Instance.Now() - PlayerDataManager.Instance.GetLastDailyAnalyticsEvent()).TotalHours >= 24d)
                {
                    //Send resource report
                    SendResourceReport();

                    //Save as daily analytics event
                    PlayerDataManager.Instance.SaveDailyAnalyticsEvent(UnbiasedTime.Instance.Now());

                    //Currency & Resources
                    //This is handled inside here. I just placed it in this if statement so that it sends once a day (can be changed later on)
                }
                break;

            case PlayerAction.OnDeployForCombat:
                // Only players whose progress has reached GameSettings.sendAnalyticsAfterProgress
                // are reported. param must hold three combatant names, and each one is sent as its
                // own onDeployForCombat event.
                if (PlayerDataManager.Instance.GetPlayerProgress() >= GameSettings.sendAnalyticsAfterProgress)
                {
                    Analytics.CustomEvent("onDeployForCombat", new Dictionary<string, object>
                {
                    {"combatant",param[0]},
                });

                    Analytics.CustomEvent("onDeployForCombat", new Dictionary<string, object>
                {
                    {"combatant",param[1]},
                });

                    Analytics.CustomEvent("onDeployForCombat", new Dictionary<string, object>
                {
                    {"combatant",param[2]},
                });
                }
                break;

            case PlayerAction.OnDeployForMission:
                // Same progress gate. The three mission units from param go out as separate
                // events, followed by a fourth event naming the active mission from
                // MissionDetailsManager.
                if (PlayerDataManager.Instance.GetPlayerProgress() >= GameSettings.sendAnalyticsAfterProgress)
                {
                    Analytics.CustomEvent("onDeployForMission", new Dictionary<string, object>
                {
                    {"missionUnit",param[0]},
                });

                    Analytics.CustomEvent("onDeployForMission", new Dictionary<string, object>
                {
                    {"missionUnit",param[1]},
                });

                    Analytics.CustomEvent("onDeployForMission", new Dictionary<string, object>
                {
                    {"missionUnit",param[2]},
                });


                    Analytics.CustomEvent("onDeployForMission", new Dictionary<string, object>
                {
                    {"mission",MissionDetailsManager.Instance.activeMissionData.missionName.ToString()},
                });
                }
                break;

            // Victory sends only the damage average, with no custom event.
            case PlayerAction.OnViewVictoryPage:
                //Turn Average Damage
                ReportAverageDamage();

                break;

            case PlayerAction.OnViewDefeatPage:
                // Defeat sends the lost level from param[0], then the damage average, then adds
                // one to the GamesLost statistic.
                Analytics.CustomEvent("onDefeat", new Dictionary<string, object>
                {
                    {"levelLost",param[0]},
                });

                ReportAverageDamage();

                //Statistics
                UpdateStatistics("GamesLost", 1);
                break;

            case PlayerAction.OnRevive:
                // Revive, rank-up and unlock events each send just param[0] under their own key.
                Analytics.CustomEvent("onRevive", new Dictionary<string, object>
                {
                    {"level",param[0]},
                });

                break;

            // Level-ups are accepted but send nothing.
            case PlayerAction.OnHeroLevelUp:
                //Turned OFF!
                break;

            case PlayerAction.OnHeroRankUp:
                Analytics.CustomEvent("onRankUp", new Dictionary<string, object>
                {
                    {"Rank Up",param[0]},
                });

                break;

            case PlayerAction.OnUnlockHero:
                Analytics.CustomEvent("onUnlockHero", new Dictionary<string, object>
                {
                    {"unlocked",param[0]},
                });

                break;

            case PlayerAction.OnInspectPurchasable:
                // param[0] names the shop category. Crystal and Coin read the item from param[1],
                // Chest reads param[2], and any other category is ignored.
                switch (param[0])
                {
                    case "Crystal":
                        Analytics.CustomEvent("onInspectPurchasable", new Dictionary<string, object>
                        {
                            {"crystalIAP",param[1]},
                        });
                        break;

                    case "Coin":
                        Analytics.CustomEvent("onInspectPurchasable", new Dictionary<string, object>
                        {
                            {"coinIAP",param[1]},
                        });
                        break;

                    case "Chest":
                        Analytics.CustomEvent("onInspectPurchasable", new Dictionary<string, object>
                        {
                            {"chest",param[2]},
                        });
                        break;

                    default:
                        break;
                }
                break;


            case PlayerAction.OnPurchaseItem:

                // Both the event's single key and its value come from the caller: param[0] is the
                // key and param[1] the value.
                Analytics.CustomEvent("onPurchaseItem", new Dictionary<string, object>
                {
                    {param[0],param[1]},
                });

                break;

            case PlayerAction.OnQuickLoot:
                break;

            case PlayerAction.OnViewAds:
                #region Statistics
                UpdateStatistics("AdViews", 1);
                #endregion

                break;

            case PlayerAction.OnPlayerProgress:
                #region Statistics
                // Progress and stars arrive as text and go through int.Parse, which throws
                // FormatException on non-numeric input; ad views and community views always count
                // as 1.
                UpdateStatistics("PlayerProgress", int.Parse(param[0]));
                #endregion

                break;

            case PlayerAction.OnViewCommunity:
                #region Statistics
                UpdateStatistics("CommunityViews", 1);
                #endregion

                break;

            case PlayerAction.OnEarnStar:
                #region Statistics
                UpdateStatistics("Stars", int.Parse(param[0]));
                #endregion

                break;

            // Called once per turn during combat; the total only builds up here and is reported on
            // the victory or defeat page.
            case PlayerAction.OnReportTotalDamage:
                RecordTotalDamages(int.Parse(param[0]));
                break;

            default:
                break;
        }
    }

    /// <summary>
    /// Buckets a currency amount into a label with exclusive upper bounds: 999 gives &lt;1k, 1000
    /// gives 1k - 5k, 49999 gives 20k - 50k, and 100000 or more gives &gt;100k. Zero and negative
    /// amounts fall into &lt;1k, so the initial 0 value is never returned.
    /// </summary>
    string GetResourceReportRange(int quantity)
    {
        string range = "0";

        if (quantity < 1000)
        {
            range = "<1k";
        }
        else if (quantity < 5000)
        {
            range = "1k - 5k";
        }
        else if (quantity < 10000)
        {
            range = "5k - 10k";
        }
        else if (quantity < 20000)
        {
            range = "10k - 20k";
        }
        else if (quantity < 50000)
        {
            range = "20k - 50k";
        }
        else if (quantity < 100000)
        {
            range = "50k - 100k";
        }
        else
        {
            range = ">100k";
        }

        return range;
    }

    /// <summary>
    /// Same bucketing for loot counts, with finer low bands: 4 gives &lt;5, 9 gives 5 - 9, 10 gives
    /// 10 - 24, and 10000 or more gives &gt;10k; negatives land in &lt;5.
    /// </summary>
    string GetLootReportRange(int quantity)
    {
        string range = "0";

        if (quantity < 5)
        {
            range = "<5";
        }
        else if (quantity < 10)
        {
            range = "5 - 9";
        }
        else if (quantity < 25)
        {
            range = "10 - 24";
        }
        else if (quantity < 50)
        {
            range = "25 - 49";
        }
        else if (quantity < 100)
        {
            range = "50 - 99";
        }
        else if (quantity < 200)
        {
            range = "100 - 199";
        }
        else if (quantity < 500)
        {
            range = "200 - 499";
        }
        else if (quantity < 1000)
        {
            range = "500 - 999";
        }
        else if (quantity < 5000)
        {
            range = "1k - 5k";
        }
        else if (quantity < 10000)
        {
            range = "5k - 10k";
        }
        else
        {
            range = ">10k";
        }

        return range;
    }
    #endregion

    #region Methods
    /// <summary>
    /// Adds one turn's damage and counts the turn; nothing is sent until ReportAverageDamage runs.
    /// </summary>
    void RecordTotalDamages(int totalDamageThisTurn)
    {
        averageDamage += totalDamageThisTurn;
        turns += 1;
    }

    /// <summary>
    /// With zero turns recorded it returns without sending or resetting, which also avoids dividing
    /// by zero.
    /// </summary>
    void ReportAverageDamage()
    {
        //Only send report if turns is greater than 0
        if (turns > 0)
        {
            // Integer division truncates: turns of 120, 80 and 101 give 301 / 3 = 100.
            averageDamage = averageDamage / turns; //Calculate average damage!

            #region Send a Request to PlayFab using our CloudScript to Update the Player's ProfileSummary
            // The CloudScript call is asynchronous, and its result or error is only logged; when
            // offline or logged out nothing is sent.
            if (Application.internetReachability != NetworkReachability.NotReachable && PlayFabClientAPI.IsClientLoggedIn()) //Only do this if connected to the internet
            {
                ExecuteCloudScriptRequest request = new ExecuteCloudScriptRequest()
                {
                    FunctionName = "ReportAverageDamage", // Arbitrary function name (must exist in your uploaded cloud.js file)
                    FunctionParameter = new { AverageDamage = averageDamage } // The parameter provided to your function
                };
                PlayFabClientAPI.ExecuteCloudScript(request, (ExecuteCloudScriptResult obj) =>
                {
                    Debug.Log(string.Format("<color=yellow>{0}</color>", obj.FunctionResult));
                }, (PlayFabError obj) =>
                {
                    Debug.Log(string.Format("<color=red>{0}</color>", obj.ErrorDetails));
                });
            }
            #endregion


            //Reset!
            averageDamage = 0;
            // The reset runs whether or not the request was sent, so an average computed while
            // offline is dropped rather than kept for later.
            turns = 0;
        }
    }

    /// <summary>
    /// Gold and crystal totals go out twice: exact values as PlayFab statistics, then bucketed
    /// labels in a Unity Analytics event. Loot quantities are only sent bucketed.
    /// </summary>
    void SendResourceReport()
    {
        UpdateStatistics("Hex Coins", PlayerDataManager.Instance.GetPlayerGold());
        UpdateStatistics("Hex Crystals", PlayerDataManager.Instance.GetPlayerCrystal());

        Analytics.CustomEvent("onReportResources", new Dictionary<string, object>
            {
                {"hexCoin",GetResourceReportRange(PlayerDataManager.Instance.GetPlayerGold())},
                {"hexCrystal",GetResourceReportRange(PlayerDataManager.Instance.GetPlayerCrystal())},
            });

        // The 31 loot counts are split over four onReportLoot events of at most ten entries each,
        // keyed by the strings 1 to 31. The keys stay unique across the four events, so each
        // number maps to one loot type.
        Analytics.CustomEvent("onReportLoot", new Dictionary<string, object>
            {
                {"1",GetLootReportRange(LootDataManager.Instance.GetLootQuantity(Loot.StickyStuff))},
                {"2",GetLootReportRange(LootDataManager.Instance.GetLootQuantity(Loot.SpikyStuff))},
                {"3",GetLootReportRange(LootDataManager.Instance.GetLootQuantity(Loot.SpringyStuff))},
                {"4",GetLootReportRange(LootDataManager.Instance.GetLootQuantity(Loot.MetalStuff))},
                {"5",GetLootReportRange(LootDataManager.Instance.GetLootQuantity(Loot.AwesomeStuff))},
                {"6",GetLootReportRange(LootDataManager.Instance.GetLootQuantity(Loot.BrainyStuff))},
                {"7",GetLootReportRange(LootDataManager.Instance.GetLootQuantity(Loot.ColdStuff))},
                {"8",GetLootReportRange(LootDataManager.Instance.GetLootQuantity(Loot.ComputerStuff))},
                {"9",GetLootReportRange(LootDataManager.Instance.GetLootQuantity(Loot.CreepyStuff))},
                {"10",GetLootReportRange(LootDataManager.Instance.GetLootQuantity(Loot.DangerousStuff))},
            });

        Analytics.CustomEvent("onReportLoot", new Dictionary<string, object>
            {
                {"11",GetLootReportRange(LootDataManager.Instance.GetLootQuantity(Loot.FluffyStuff))},
                {"12",GetLootReportRange(LootDataManager.Instance.GetLootQuantity(Loot.FusionStuff))},
                {"13",GetLootReportRange(LootDataManager.Instance.GetLootQuantity(Loot.GlowyStuff))},
                {"14",GetLootReportRange(LootDataManager.Instance.GetLootQuantity(Loot.GoldStuff))},
                {"15",GetLootReportRange(LootDataManager.Instance.GetLootQuantity(Loot.HeartyStuff))},
                {"16",GetLootReportRange(LootDataManager.Instance.GetLootQuantity(Loot.HeavyStuff))},
                {"17",GetLootReportRange(LootDataManager.Instance.GetLootQuantity(Loot.HotStuff))},
                {"18",GetLootReportRange(LootDataManager.Instance.GetLootQuantity(Loot.IckyStuff))},
                {"19",GetLootReportRange(LootDataManager.Instance.GetLootQuantity(Loot.LiquidStuff))},
                {"20",GetLootReportRange(LootDataManager.Instance.GetLootQuantity(Loot.PixellyStuff))},
            });

        Analytics.CustomEvent("onReportLoot", new Dictionary<string, object>
            {
                {"21",GetLootReportRange(LootDataManager.Instance.GetLootQuantity(Loot.PlantStuff))},
                {"22",GetLootReportRange(LootDataManager.Instance.GetLootQuantity(Loot.PortalStuff))},
                {"23",GetLootReportRange(LootDataManager.Instance.GetLootQuantity(Loot.ShinyStuff))},
                {"24",GetLootReportRange(LootDataManager.Instance.GetLootQuantity(Loot.SilverStuff))},
                {"25",GetLootReportRange(LootDataManager.Instance.GetLootQuantity(Loot.SlimyStuff))},
                {"26",GetLootReportRange(LootDataManager.Instance.GetLootQuantity(Loot.StinkyStuff))},
                {"27",GetLootReportRange(LootDataManager.Instance.GetLootQuantity(Loot.StringyStuff))},
                {"28",GetLootReportRange(LootDataManager.Instance.GetLootQuantity(Loot.SweetStuff))},
                {"29",GetLootReportRange(LootDataManager.Instance.GetLootQuantity(Loot.StarryStuff))},
                {"30",GetLootReportRange(LootDataManager.Instance.GetLootQuantity(Loot.HipStuff))},
            });

        // Medal is the only count in the last event, under key 31.
        Analytics.CustomEvent("onReportLoot", new Dictionary<string, object>
            {
                {"31",GetLootReportRange(LootDataManager.Instance.GetLootQuantity(Loot.Medal))},
            });

        Debug.Log("<color=cyan>Resources Reported</color>");
    }

    /// <summary>
    /// Public entry used by PlayerEvent and SendResourceReport to push one named integer to the
    /// PlayFab CloudScript function UpdateStatistics. The call is fire-and-forget, and success or
    /// failure is only logged.
    /// </summary>
    public void UpdateStatistics(string _statName, int _statValue)
    {
        //Log to PlayFab Tables/Statistics
        if (Application.internetReachability != NetworkReachability.NotReachable && PlayFabClientAPI.IsClientLoggedIn()) //Only do this if connected to the internet
        {
            ExecuteCloudScriptRequest request = new ExecuteCloudScriptRequest()
            {
                FunctionName = "UpdateStatistics", // Arbitrary function name (must exist in your uploaded cloud.js file)
                FunctionParameter = new { StatName = _statName, StatValue = _statValue } // The parameter provided to your function
            };
            PlayFabClientAPI.ExecuteCloudScript(request, (ExecuteCloudScriptResult obj) =>
            {
                Debug.Log(string.Format("<color=yellow>{0}</color>", obj.FunctionResult));
            }, (PlayFabError obj) =>
            {
                Debug.Log(string.Format("<color=red>{0}</color>", obj.ErrorDetails));
            });
        }
    }
    #endregion
}
