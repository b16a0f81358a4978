// Stand-in for the PlayFab SDK's PlayFabClientAPI: a local server kept as JSON under GAME_DATA_DIR/playfab/server.json,
// title data, news and catalogue in GAME_DATA_DIR/playfab/title-data.json; every callback runs on the next frame.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using PlayFab.ClientModels;
using UnityEngine;

namespace PlayFab
{
    /// <summary>
    /// Answers each client call from a local store. Call defers to the next frame and fails when
    /// offline or without a login; otherwise it loads server.json, runs the request's work on the
    /// logged-in user's record, saves the file and then invokes one of the two callbacks.
    /// LoginWithCustomID is the only call that sets the logged-in id, and every other call requires
    /// it. Title data, news and the catalogue are reread from their file on each request. A
    /// ServerError thrown inside the work becomes a PlayFabError with HttpCode 400, and the store
    /// is not saved then.
    /// </summary>
    public static class PlayFabClientAPI
    {
        static string loggedInId;

        public static bool IsClientLoggedIn() { return loggedInId != null; }

        public static void LoginWithCustomID(LoginWithCustomIDRequest request, Action<LoginResult> resultCallback, Action<PlayFabError> errorCallback, object customData = null, Dictionary<string, string> extraHeaders = null)
        {
            Call(resultCallback, errorCallback, false, s =>
            {
                bool created = false;
                string id;
                if (!s.Accounts.TryGetValue(request.CustomId ?? "", out id))
                {
                    if (request.CreateAccount != true) throw new ServerError("User not found");
                    id = Guid.NewGuid().ToString("N").Substring(0, 16).ToUpperInvariant();
                    s.Accounts[request.CustomId ?? ""] = id;
                    s.Users[id] = new UserRecord();
                    created = true;
                }
                loggedInId = id;
                return new LoginResult { PlayFabId = id, NewlyCreated = created };
            });
        }

        public static void UpdateUserTitleDisplayName(UpdateUserTitleDisplayNameRequest request, Action<UpdateUserTitleDisplayNameResult> resultCallback, Action<PlayFabError> errorCallback, object customData = null, Dictionary<string, string> extraHeaders = null)
        {
            Call(resultCallback, errorCallback, true, s =>
            {
                s.User.DisplayName = request.DisplayName;
                return new UpdateUserTitleDisplayNameResult { DisplayName = request.DisplayName };
            });
        }

        public static void UpdateUserData(UpdateUserDataRequest request, Action<UpdateUserDataResult> resultCallback, Action<PlayFabError> errorCallback, object customData = null, Dictionary<string, string> extraHeaders = null)
        {
            Call(resultCallback, errorCallback, true, s =>
            {
                if (request.Data != null)
                    foreach (var kv in request.Data) s.User.Data[kv.Key] = kv.Value;
                return new UpdateUserDataResult();
            });
        }

        public static void GetUserData(GetUserDataRequest request, Action<GetUserDataResult> resultCallback, Action<PlayFabError> errorCallback, object customData = null, Dictionary<string, string> extraHeaders = null)
        {
            Call(resultCallback, errorCallback, true, s => new GetUserDataResult { Data = Pick(s.User.Data, request.Keys) });
        }

        public static void GetUserReadOnlyData(GetUserDataRequest request, Action<GetUserDataResult> resultCallback, Action<PlayFabError> errorCallback, object customData = null, Dictionary<string, string> extraHeaders = null)
        {
            Call(resultCallback, errorCallback, true, s => new GetUserDataResult { Data = Pick(s.User.ReadOnlyData, request.Keys) });
        }

        public static void GetTitleData(GetTitleDataRequest request, Action<GetTitleDataResult> resultCallback, Action<PlayFabError> errorCallback, object customData = null, Dictionary<string, string> extraHeaders = null)
        {
            Call(resultCallback, errorCallback, true, s =>
            {
                var data = new Dictionary<string, string>();
                foreach (var kv in TitleData.Data)
                    if (request.Keys == null || request.Keys.Contains(kv.Key)) data[kv.Key] = kv.Value;
                return new GetTitleDataResult { Data = data };
            });
        }

        public static void GetTitleNews(GetTitleNewsRequest request, Action<GetTitleNewsResult> resultCallback, Action<PlayFabError> errorCallback, object customData = null, Dictionary<string, string> extraHeaders = null)
        {
            Call(resultCallback, errorCallback, true, s => new GetTitleNewsResult { News = TitleData.News.ToList() });
        }

        public static void GetUserInventory(GetUserInventoryRequest request, Action<GetUserInventoryResult> resultCallback, Action<PlayFabError> errorCallback, object customData = null, Dictionary<string, string> extraHeaders = null)
        {
            Call(resultCallback, errorCallback, true, s => new GetUserInventoryResult { Inventory = s.User.Inventory });
        }

        public static void ConsumeItem(ConsumeItemRequest request, Action<ConsumeItemResult> resultCallback, Action<PlayFabError> errorCallback, object customData = null, Dictionary<string, string> extraHeaders = null)
        {
            Call(resultCallback, errorCallback, true, s =>
            {
                ItemInstance item = s.User.Inventory.Find(i => i.ItemInstanceId == request.ItemInstanceId);
                if (item == null) throw new ServerError("Item not found in inventory");
                int left = (item.RemainingUses ?? 1) - request.ConsumeCount;
                if (left < 0) throw new ServerError("Not enough uses remaining");
                item.RemainingUses = left;
                if (left == 0) s.User.Inventory.Remove(item);
                return new ConsumeItemResult { ItemInstanceId = item.ItemInstanceId, RemainingUses = left };
            });
        }

        public static void UnlockContainerItem(UnlockContainerItemRequest request, Action<UnlockContainerItemResult> resultCallback, Action<PlayFabError> errorCallback, object customData = null, Dictionary<string, string> extraHeaders = null)
        {
            Call(resultCallback, errorCallback, true, s =>
            {
                ItemInstance container = s.User.Inventory.Find(i => i.ItemId == request.ContainerItemId);
                List<CatalogItem> catalog = TitleData.Catalog;
                CatalogItem entry = catalog.Find(c => c.ItemId == request.ContainerItemId);
                if (container == null || entry == null || entry.Contents == null) throw new ServerError("Container not found in inventory");
                s.User.Inventory.Remove(container);
                var granted = new List<ItemInstance>();
                foreach (string itemId in entry.Contents)
                {
                    CatalogItem c = catalog.Find(x => x.ItemId == itemId);
                    granted.Add(s.Grant(itemId, c != null ? c.ItemClass : itemId, request.CatalogVersion));
                }
                return new UnlockContainerItemResult { GrantedItems = granted, UnlockedItemInstanceId = container.ItemInstanceId };
            });
        }

        public static void GetPlayerStatistics(GetPlayerStatisticsRequest request, Action<GetPlayerStatisticsResult> resultCallback, Action<PlayFabError> errorCallback, object customData = null, Dictionary<string, string> extraHeaders = null)
        {
            Call(resultCallback, errorCallback, true, s => new GetPlayerStatisticsResult
            {
                Statistics = s.User.Statistics
                    .Where(kv => request.StatisticNames == null || request.StatisticNames.Contains(kv.Key))
                    .Select(kv => new StatisticValue { StatisticName = kv.Key, Value = kv.Value }).ToList()
            });
        }

        public static void GetLeaderboardAroundPlayer(GetLeaderboardAroundPlayerRequest request, Action<GetLeaderboardAroundPlayerResult> resultCallback, Action<PlayFabError> errorCallback, object customData = null, Dictionary<string, string> extraHeaders = null)
        {
            Call(resultCallback, errorCallback, true, s =>
            {
                // Players with the statistic, best first; the caller is listed (with 0) even before a first score.
                var rows = s.Users.Where(u => u.Value.Statistics.ContainsKey(request.StatisticName ?? "") || u.Key == loggedInId)
                    .Select(u => new PlayerLeaderboardEntry
                    {
                        PlayFabId = u.Key,
                        DisplayName = u.Value.DisplayName,
                        StatValue = u.Value.Statistics.TryGetValue(request.StatisticName ?? "", out int v) ? v : 0,
                        Profile = new PlayerProfileModel { PlayerId = u.Key, DisplayName = u.Value.DisplayName }
                    })
                    .OrderByDescending(e => e.StatValue).ToList();
                for (int i = 0; i < rows.Count; i++) rows[i].Position = i;
                int max = request.MaxResultsCount ?? 10;
                int me = rows.FindIndex(e => e.PlayFabId == loggedInId);
                int start = Math.Max(0, Math.Min(me - max / 2, rows.Count - max));
                return new GetLeaderboardAroundPlayerResult { Leaderboard = rows.Skip(start).Take(max).ToList(), Version = request.Version ?? 0 };
            });
        }

        public static void ExecuteCloudScript(ExecuteCloudScriptRequest request, Action<ExecuteCloudScriptResult> resultCallback, Action<PlayFabError> errorCallback, object customData = null, Dictionary<string, string> extraHeaders = null)
        {
            JObject args = request.FunctionParameter == null ? new JObject() : JObject.FromObject(request.FunctionParameter);
            Call(resultCallback, errorCallback, true, s =>
            {
                UserRecord u = s.User;
                // Only these function names are handled, in code here, whereas the SDK runs
                // whatever handlers the title has uploaded to the server. Any other name fails
                // through the error callback, and FunctionResult is just a text echo of the stored
                // parameters.
                switch (request.FunctionName)
                {
                    case "UpdateStatistics":
                        u.Statistics[(string)args["StatName"]] = (int)args["StatValue"];
                        break;
                    case "SubmitScore":
                        int old;
                        u.Statistics.TryGetValue("Dominance", out old);
                        u.Statistics["Dominance"] = Math.Max(old, (int)args["Score"]);
                        break;
                    case "DisableSpecialOffer":
                        u.ReadOnlyData["SpecialOfferPurchased"] = "1";
                        break;
                    case "LogTime":
                    case "ReportAverageDamage":
                    case "ValidateTransactions":
                        break;
                    default:
                        throw new ServerError("No function named " + request.FunctionName + " was found to execute");
                }
                string given = args.ToString(Formatting.None);
                u.CloudScript[request.FunctionName] = given;
                return new ExecuteCloudScriptResult { FunctionName = request.FunctionName, FunctionResult = request.FunctionName + " stored " + given };
            });
        }

        public static void ValidateGooglePlayPurchase(ValidateGooglePlayPurchaseRequest request, Action<ValidateGooglePlayPurchaseResult> resultCallback, Action<PlayFabError> errorCallback, object customData = null, Dictionary<string, string> extraHeaders = null)
        {
            // Every receipt is rejected through the error callback, unlike the SDK, whose server
            // checks the purchase with Google Play.
            Call<ValidateGooglePlayPurchaseResult>(resultCallback, errorCallback, true, s => { throw new ServerError("Receipt is not valid"); });
        }

        static Dictionary<string, UserDataRecord> Pick(Dictionary<string, string> data, List<string> keys)
        {
            var result = new Dictionary<string, UserDataRecord>();
            foreach (var kv in data)
                if (keys == null || keys.Contains(kv.Key)) result[kv.Key] = new UserDataRecord { Value = kv.Value };
            return result;
        }

        /// <summary>On the next frame: fails when offline or not logged in, else runs the request against the store, saves it and answers.</summary>
        static void Call<T>(Action<T> resultCallback, Action<PlayFabError> errorCallback, bool needsLogin, Func<Store, T> work)
        {
            Host.Defer(() =>
            {
                PlayFabError error = null;
                T result = default(T);
                if (Host.Offline)
                    error = new PlayFabError { HttpCode = 0, ErrorMessage = "Cannot connect to the server" };
                else if (needsLogin && loggedInId == null)
                    error = new PlayFabError { HttpCode = 400, ErrorMessage = "Must be logged in to call this method" };
                else
                {
                    try
                    {
                        Store s = Store.Load(loggedInId);
                        result = work(s);
                        s.Save();
                    }
                    catch (ServerError e) { error = new PlayFabError { HttpCode = 400, ErrorMessage = e.Message }; }
                }
                if (error != null)
                {
                    error.ErrorDetails = new Dictionary<string, List<string>>();
                    if (errorCallback != null) errorCallback(error);
                }
                else if (resultCallback != null) resultCallback(result);
            });
        }
    }

    class ServerError : Exception { public ServerError(string m) : base(m) { } }

    class UserRecord
    {
        public string DisplayName;
        public Dictionary<string, string> Data = new Dictionary<string, string>();
        public Dictionary<string, string> ReadOnlyData = new Dictionary<string, string>();
        public List<ItemInstance> Inventory = new List<ItemInstance>();
        public Dictionary<string, int> Statistics = new Dictionary<string, int>();
        /// <summary>The last parameters each cloud script function was given, as JSON.</summary>
        public Dictionary<string, string> CloudScript = new Dictionary<string, string>();
    }

    /// <summary>The server's saved state: accounts by custom id and users by PlayFab id.</summary>
    class Store
    {
        public Dictionary<string, string> Accounts = new Dictionary<string, string>();
        public Dictionary<string, UserRecord> Users = new Dictionary<string, UserRecord>();
        [JsonIgnore] public string userId;
        [JsonIgnore] public UserRecord User { get { return Users[userId]; } }

        static string Path { get { return System.IO.Path.Combine(Host.DataDir, "playfab", "server.json"); } }

        public static Store Load(string userId)
        {
            Store s = File.Exists(Path) ? JsonConvert.DeserializeObject<Store>(File.ReadAllText(Path)) : new Store();
            s.userId = userId;
            if (userId != null && !s.Users.ContainsKey(userId)) s.Users[userId] = new UserRecord();
            return s;
        }

        public void Save()
        {
            Directory.CreateDirectory(System.IO.Path.GetDirectoryName(Path));
            File.WriteAllText(Path, JsonConvert.SerializeObject(this, Formatting.Indented));
        }

        public ItemInstance Grant(string itemId, string itemClass, string catalogVersion)
        {
            var item = new ItemInstance { ItemId = itemId, ItemClass = itemClass, CatalogVersion = catalogVersion, ItemInstanceId = Guid.NewGuid().ToString("N").Substring(0, 16).ToUpperInvariant(), RemainingUses = 1 };
            User.Inventory.Add(item);
            return item;
        }
    }

    class CatalogItem { public string ItemId; public string ItemClass; public List<string> Contents; }

    /// <summary>The server's title data in GAME_DATA_DIR/playfab/title-data.json, made from the shipped PlayFab/title-data.json
    /// on first use and read at each request, so the server's operator can change it: "Data" (values given as JSON text or as JSON), "News", "Catalog".</summary>
    static class TitleData
    {
        static Dictionary<string, string> data;
        static List<TitleNewsItem> news;
        static List<CatalogItem> catalog;

        public static Dictionary<string, string> Data { get { Read(); return data; } }
        public static List<TitleNewsItem> News { get { Read(); return news; } }
        public static List<CatalogItem> Catalog { get { Read(); return catalog; } }

        static void Read()
        {
            string path = System.IO.Path.Combine(Host.DataDir, "playfab", "title-data.json");
            if (!File.Exists(path))
            {
                Directory.CreateDirectory(System.IO.Path.GetDirectoryName(path));
                File.Copy(System.IO.Path.Combine(AppContext.BaseDirectory, "PlayFab", "title-data.json"), path);
            }
            JObject file = JObject.Parse(File.ReadAllText(path));
            data = new Dictionary<string, string>();
            foreach (var p in (JObject)file["Data"])
                data[p.Key] = p.Value.Type == JTokenType.String ? (string)p.Value : p.Value.ToString(Formatting.None);
            news = file["News"].ToObject<List<TitleNewsItem>>();
            catalog = file["Catalog"].ToObject<List<CatalogItem>>();
        }
    }
}
