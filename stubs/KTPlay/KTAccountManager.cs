// Stand-in for the KTplay SDK's KTAccountManager: the login view signs in one local user, kept in GAME_DATA_DIR/ktplay-user.json;
// the community window (KTPlayWindow.SignIn, KTPlayWindow.SignOut) signs them in or out. Both report to the login status delegate.
using System;
using System.IO;
using Newtonsoft.Json;
using UnityEngine;

public static class KTAccountManager
{
    static string UserPath { get { return Path.Combine(Host.DataDir, "ktplay-user.json"); } }
    static Action<bool, KTUser> loginStatusDelegate;

    public static bool isLoggedIn() { return File.Exists(UserPath); }

    public static KTUser CurrentAccount()
    {
        return isLoggedIn() ? JsonConvert.DeserializeObject<KTUser>(File.ReadAllText(UserPath)) : null;
    }

    /// <summary>Signs in the local user (made on first use) and calls back on the next frame with no error.</summary>
    public static void ShowLoginView(bool closeable, Action<KTUser, KTError> callback)
    {
        bool signIn = !isLoggedIn();
        if (signIn)
        {
            string id = Guid.NewGuid().ToString("N").Substring(0, 8);
            File.WriteAllText(UserPath, JsonConvert.SerializeObject(new KTUser { userId = "kt" + id, nickname = "Hero " + id.Substring(0, 4).ToUpperInvariant() }));
        }
        KTUser user = CurrentAccount();
        Host.Defer(() =>
        {
            if (callback != null) callback(user, null);
            if (signIn) loginStatusDelegate?.Invoke(true, user);
        });
    }

    /// <summary>Signs the local user out, as the community window's sign-out does, and reports it on the next frame.</summary>
    public static void Logout()
    {
        if (!isLoggedIn()) return;
        File.Delete(UserPath);
        Host.Defer(() => loginStatusDelegate?.Invoke(false, null));
    }

    public static void SetLoginStatusChangeDelegate(Action<bool, KTUser> callback) { loginStatusDelegate = callback; }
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
