/*
 * Fetches per-player read-only data from PlayFab when the menu scene loads, copies the keys it
 * recognizes into public fields, and raises a static event so listeners can reread them. Awake
 * keeps a single instance, and the player-action subscription follows enable and disable. A key
 * missing from the response leaves that field's previous value in place.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using PlayFab.ClientModels;
using PlayFab;

public class GameConfig : MonoBehaviour
{
    /// <summary>
    /// Set by the first instance to run Awake.
    /// </summary>
    private static GameConfig _instance;
    public int levelBalancing;
    public int specialOffer;
    public int specialOfferPurchased;
    /// <summary>
    /// Kept as the raw server string; nothing here parses it as a date.
    /// </summary>
    public string specialOfferStartDate = string.Empty;
    public int cheater;

    public static GameConfig Instance
    {
        get { return _instance; }
    }

    public delegate void GameConfigUpdate();

    public static event GameConfigUpdate OnGameConfigUpdate;

    void Awake()
    {
        if (_instance == null)
            _instance = this;

        // Runs after the assignment above, so the first instance passes and a duplicate destroys
        // its whole GameObject, not just this component.
        if (_instance != this)
            Destroy(gameObject);
    }

    void OnEnable()
    {
        PlayerActionTracker.OnPlayerAction += HandlePlayerAction;
    }

    void OnDisable()
    {
        PlayerActionTracker.OnPlayerAction -= HandlePlayerAction;
    }

    void OnDestroy()
    {
        // Removing a handler that is not subscribed does nothing, so removing it again after
        // OnDisable has no effect.
        PlayerActionTracker.OnPlayerAction -= HandlePlayerAction;
    }

    void HandlePlayerAction(PlayerAction action, string[] param)
    {
        if (action == PlayerAction.OnLoadedMenuScene)
        {
            // The request is skipped when offline or signed out and is not retried, so fields keep
            // their old values until the next menu load.
            if (Application.internetReachability != NetworkReachability.NotReachable && PlayFabClientAPI.IsClientLoggedIn())
            {
                GetGameConfig();
            }
        }
    }

    public void GetGameConfig()
    {
        GetUserDataRequest request = new GetUserDataRequest()
        {
            Keys = new List<string>()
            {
                "LevelBalancing",
                "SpecialOffer",
                "SpecialOfferPurchased",
                "SpecialOfferStartDate",
                "Cheater"
            }
        };
        PlayFabClientAPI.GetUserReadOnlyData(request,
            (obj) =>
            {
                // BALANCING
                if (obj.Data.ContainsKey("LevelBalancing"))
                {
                    // Int32.Parse throws on non-numeric text, which ends the callback before the
                    // event is raised.
                    levelBalancing = Int32.Parse(obj.Data["LevelBalancing"].Value);
                }

                // SPECIAL OFFER
                if (obj.Data.ContainsKey("SpecialOffer"))
                {
                    specialOffer = Int32.Parse(obj.Data["SpecialOffer"].Value);
                }

                // SPECIAL OFFER PURCHASED
                if (obj.Data.ContainsKey("SpecialOfferPurchased"))
                {
                    specialOfferPurchased = Int32.Parse(obj.Data["SpecialOfferPurchased"].Value);
                }

                // SPECIAL OFFER START DATE
                if (obj.Data.ContainsKey("SpecialOfferStartDate"))
                {
                    specialOfferStartDate = obj.Data["SpecialOfferStartDate"].Value;
                }

                // CHEATER
                if (obj.Data.ContainsKey("Cheater"))
                {
                    cheater = Int32.Parse(obj.Data["Cheater"].Value);
                }

                Debug.Log("<color=yellow>Game Config Updated</color>");
                if(OnGameConfigUpdate != null)
                    OnGameConfigUpdate();
            },
            (error) =>
            {
                // On failure no event is raised and no field changes.
                Debug.Log("Game Config retrieval failed");
            });
    }
}
