// Stand-in for the PlayFab SDK's PlayFab.ClientModels: the request and result types the game uses.
using System.Collections.Generic;

namespace PlayFab.ClientModels
{
    /// <summary>
    /// Plain request and result classes that PlayFabClientAPI reads and fills, with only a few of
    /// the fields that the SDK's classes of the same names carry, so code using any other SDK field
    /// will not compile against them.
    /// </summary>
    public class LoginWithCustomIDRequest { public bool? CreateAccount; public string CustomId; public string TitleId; }
    public class LoginResult { public string PlayFabId; public bool NewlyCreated; }

    public class UpdateUserTitleDisplayNameRequest { public string DisplayName; }
    public class UpdateUserTitleDisplayNameResult { public string DisplayName; }

    public class UpdateUserDataRequest { public Dictionary<string, string> Data; }
    public class UpdateUserDataResult { }

    public class GetUserDataRequest { public List<string> Keys; }
    public class GetUserDataResult { public Dictionary<string, UserDataRecord> Data; }
    public class UserDataRecord { public string Value; }

    public class GetTitleDataRequest { public List<string> Keys; }
    public class GetTitleDataResult { public Dictionary<string, string> Data; }

    public class GetTitleNewsRequest { }
    public class GetTitleNewsResult { public List<TitleNewsItem> News; }
    public class TitleNewsItem { public string Title; public string Body; }

    public class GetUserInventoryRequest { }
    public class GetUserInventoryResult { public List<ItemInstance> Inventory; }
    public class ItemInstance
    {
        public string ItemId;
        public string ItemInstanceId;
        public string ItemClass;
        public string CatalogVersion;
        public int? RemainingUses;
    }

    public class ConsumeItemRequest { public int ConsumeCount; public string ItemInstanceId; }
    public class ConsumeItemResult { public string ItemInstanceId; public int RemainingUses; }

    public class UnlockContainerItemRequest { public string CatalogVersion; public string ContainerItemId; }
    public class UnlockContainerItemResult { public List<ItemInstance> GrantedItems; public string UnlockedItemInstanceId; }

    public class GetPlayerStatisticsRequest { public List<string> StatisticNames; }
    public class GetPlayerStatisticsResult { public List<StatisticValue> Statistics; }
    public class StatisticValue { public string StatisticName; public int Value; public uint Version; }

    public class GetLeaderboardAroundPlayerRequest { public int? MaxResultsCount; public string StatisticName; public int? Version; }
    public class GetLeaderboardAroundPlayerResult { public List<PlayerLeaderboardEntry> Leaderboard; public int Version; }
    public class PlayerLeaderboardEntry
    {
        public string DisplayName;
        public string PlayFabId;
        public int Position;
        public int StatValue;
        public PlayerProfileModel Profile;
    }
    public class PlayerProfileModel { public string PlayerId; public string DisplayName; }

    public class ExecuteCloudScriptRequest { public string FunctionName; public object FunctionParameter; public bool? GeneratePlayStreamEvent; }
    public class ExecuteCloudScriptResult { public string FunctionName; public object FunctionResult; }

    public class ValidateGooglePlayPurchaseRequest { public string CurrencyCode; public uint? PurchasePrice; public string ReceiptJson; public string Signature; }
    public class ValidateGooglePlayPurchaseResult { }
}
