// Stand-in for the KTplay SDK's KTAccountManager: the login view signs in one local user, kept in GAME_DATA_DIR/ktplay-user.json.
using System;
using System.IO;
using Newtonsoft.Json;
using UnityEngine;

public static class KTAccountManager
{
    static string UserPath { get { return Path.Combine(Host.DataDir, "ktplay-user.json"); } }

    public static bool isLoggedIn() { return File.Exists(UserPath); }

    public static KTUser CurrentAccount()
    {
        return isLoggedIn() ? JsonConvert.DeserializeObject<KTUser>(File.ReadAllText(UserPath)) : null;
    }

    /// <summary>Signs in the local user (made on first use) and calls back on the next frame with no error.</summary>
    public static void ShowLoginView(bool closeable, Action<KTUser, KTError> callback)
    {
        if (!isLoggedIn())
        {
            string id = Guid.NewGuid().ToString("N").Substring(0, 8);
            File.WriteAllText(UserPath, JsonConvert.SerializeObject(new KTUser { userId = "kt" + id, nickname = "Hero " + id.Substring(0, 4).ToUpperInvariant() }));
        }
        KTUser user = CurrentAccount();
        Host.Defer(() => callback(user, null));
    }

    public static void SetLoginStatusChangeDelegate(Action<bool, KTUser> callback) { }
}

public class KTUser
{
    public string userId;
    public string nickname;
}

public class KTError
{
    public string description;
}

public class KTPlayReward
{
    /// <summary>KTPlayRewardsItem entries.</summary>
    public System.Collections.ArrayList items = new System.Collections.ArrayList();
}

public class KTPlayRewardsItem
{
    public string typeId;
    public long value;
}
