/*
 * Draws the player's level, experience bar, gold, crystals and both stamina counters in the
 * resources menu, and shows or hides that menu depending on the scene. While enabled, it listens
 * for PlayerActionTracker events to swap between the normal and the special-event stamina display,
 * and it reacts to every scene load through a short delayed check. UpdateResourceRenderer pulls
 * the values from PlayerDataManager when it is called. ShowLevelDetails builds a localized prompt
 * describing the next level-up reward.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class PlayerResourcesRenderer : MonoBehaviour {

    public Image expFill;
    public Text levelText;
    public Text goldText;
    public Text crystalText;
    public Text staminaText;
    public Text specialStaminaText;

    public GameObject staminaTimer;
    public Text staminaTimerText;
    public GameObject specialStaminaTimer;
    public Text specialStaminaTimerText;

    public Animator anim;

    public GameObject normalStaminaRoot;
    public GameObject specialStaminaRoot;

    /// <summary>
    /// Subscribing in OnEnable and unsubscribing in OnDisable keeps a disabled or destroyed
    /// renderer off the static event.
    /// </summary>
    void OnEnable() {
        PlayerActionTracker.OnPlayerAction += HandlePlayerAction;
    }

    void OnDisable() {
        PlayerActionTracker.OnPlayerAction -= HandlePlayerAction;
    }

    /// <summary>
    /// The special event and leaderboard views show special stamina, the menu load and main hub go
    /// back to normal stamina, and other actions are ignored.
    /// </summary>
    void HandlePlayerAction(PlayerAction action, string[] param) {
        switch(action) {
            case PlayerAction.OnLoadedMenuScene:
                ShowNormalStamina();
                break;

            case PlayerAction.OnViewMainHub:
                ShowNormalStamina();
                break;

            case PlayerAction.OnViewSpecialEventMenu:
                ShowSpecialStamina();
                break;

            case PlayerAction.OnViewLeaderboardMenu:
                ShowSpecialStamina();
                break;
        }
    }

	/// <summary>
	/// Checks the scene that is already active at startup, since sceneLoaded only fires for loads
	/// after the subscription.
	/// </summary>
	void Start () {
        SceneManager.sceneLoaded += OnSceneLoaded;

        StartCoroutine(CheckScene(SceneManager.GetActiveScene().name));
	}

    void OnSceneLoaded(Scene scene, LoadSceneMode loadSceneMode) {
        StartCoroutine(CheckScene(scene.name));
    }

    /// <summary>
    /// Waits 0.1 seconds before acting on the scene name. Menu shows the resources menu, Preloader
    /// and Splashscreen play the HideMenu animation directly, and every other scene, Game included,
    /// hides the menu through MenuEventManager.
    /// </summary>
    IEnumerator CheckScene(string sceneName) {
        yield return new WaitForSeconds(0.1f);

        switch (sceneName) {
            case "Menu":
                MenuEventManager.Instance.ShowMenu("PlayerResourcesMenu");
                break;

            case "Game":
                MenuEventManager.Instance.HideMenu("PlayerResourcesMenu");
                break;

            case "Preloader":
                anim.Play("HideMenu");
                break;

            case "Splashscreen":
                anim.Play("HideMenu");
                break;

            default:
                MenuEventManager.Instance.HideMenu("PlayerResourcesMenu");
                break;
        }
        
        // Stops every coroutine on this component, so if two scene checks are waiting, whichever
        // finishes first cancels the other.
        StopAllCoroutines();
    }

    public void UpdateResourceRenderer() {
        if(PlayerDataManager.Instance.isMaxLevel == false) {
            // Fill is current experience over the amount required for the next level, so 150 of
            // 600 gives 0.25; at max level the bar is emptied instead.
            float expCalculatedFill = PlayerDataManager.Instance.GetPlayerExp() / (float)PlayerDataManager.Instance.GetExpRequired(PlayerDataManager.Instance.GetPlayerLevel() + 1);
            expFill.fillAmount = expCalculatedFill;
        } else {
            expFill.fillAmount = 0f;
        }

        levelText.text = PlayerDataManager.Instance.GetPlayerLevel().ToString();
        goldText.text = PlayerDataManager.Instance.GetPlayerGold().ToString();
        crystalText.text = PlayerDataManager.Instance.GetPlayerCrystal().ToString();
        staminaText.text = string.Format("{0}/{1}", PlayerDataManager.Instance.GetPlayerStamina(), PlayerDataManager.Instance.GetPlayerMaxStamina());

        if(SpecialEventManager.Instance != null) {
            // The special stamina label is updated only while an event is active or the editor
            // flag forces one; otherwise it keeps its last text.
            if (SpecialEventManager.Instance.state == SpecialEventStatus.Active || GameEditorSettings.forceEventInEditor) {
                specialStaminaText.text = string.Format("{0}/{1}", PlayerDataManager.Instance.GetPlayerSpecialStamina(), SpecialEventManager.Instance.eventData.maxSpecialStamina);
            }
        }
    }

    void ShowNormalStamina() {
        normalStaminaRoot.SetActive(true);
        specialStaminaRoot.SetActive(false);
    }

    void ShowSpecialStamina() {
        normalStaminaRoot.SetActive(false);
        specialStaminaRoot.SetActive(true);
    }

    public void SetStaminaTimer(bool isActive) {
        // SetActive is called only when the state actually changes.
        if(staminaTimer.activeSelf != isActive) {
            staminaTimer.SetActive(isActive);
        }
    }

    public void UpdateStaminaTimerLabel(string t) {
        staminaTimerText.text = t;
    }

    public void SetSpecialStaminaTimer(bool isActive) {
        if (specialStaminaTimer.activeSelf != isActive) {
            specialStaminaTimer.SetActive(isActive);
        }
    }

    public void UpdateSpecialStaminaTimerLabel(string t) {
        specialStaminaTimerText.text = t;
    }

    /// <summary>
    /// At max level shows a yellow prompt with the maxed text; otherwise shows a teal prompt with
    /// the next level's reward icon and text.
    /// </summary>
    public void ShowLevelDetails() {
        string lebelDetailsText = string.Empty;
        if (PlayerDataManager.Instance.isMaxLevel == true) {

            lebelDetailsText = Google2u.UIDB.Instance.GetRow(Google2u.UIDB.rowIds.LevelInfoDetailsMaxed).GetStringDataByIndex(GameManager.language);
            // The verbatim @"\n" matches the two characters backslash and n stored in the table
            // text and turns them into real line breaks.
            lebelDetailsText = lebelDetailsText.Replace(@"\n", Environment.NewLine);
            GenericPromptData data = new GenericPromptData(Google2u.UIDB.Instance.GetRow(Google2u.UIDB.rowIds.Level).GetStringDataByIndex(GameManager.language),
                                                           lebelDetailsText,
                                                           null,
                                                           null,
                                                           PopUpColor.YELLOW,
                                                           ButtonOption.SINGLE,
                                                           null);
            GenericPromptManager.Instance.ShowGenericPromptMenu(data);

        } else {

            // Get Level Up Rewards
            int currentPlayerLevel = PlayerDataManager.Instance.GetPlayerLevel();

            lebelDetailsText = Google2u.UIDB.Instance.GetRow(Google2u.UIDB.rowIds.LevelInfoDetails).GetStringDataByIndex(GameManager.language);
            lebelDetailsText = lebelDetailsText.Replace(@"\n", Environment.NewLine);

            Reward levelUpReward = new Reward(RewardType.EXP);
            levelUpReward = PlayerDataManager.Instance.GetLevelUpReward(currentPlayerLevel+1);
            string rewardSpriteName = string.Empty;
            string rewardQuantity = string.Empty;
            
            // Picks the icon name and quantity label for each reward type; a MISSION reward shows
            // only its label, and EXP leaves both empty.
            switch (levelUpReward.rewardType) {
                case RewardType.COIN:
                    rewardSpriteName = "HexCoin";
                    rewardQuantity = levelUpReward.quantity + " " + Google2u.UIDB.Instance.GetRow(Google2u.UIDB.rowIds.HexCoins).GetStringDataByIndex(GameManager.language);
                    break;

                case RewardType.CRYSTAL:
                    rewardSpriteName = "HexCrystal";
                    rewardQuantity = levelUpReward.quantity + " " + Google2u.UIDB.Instance.GetRow(Google2u.UIDB.rowIds.HexCrystals).GetStringDataByIndex(GameManager.language);
                    break;

                case RewardType.STAMINA:
                    rewardSpriteName = "Battery";
                    rewardQuantity = levelUpReward.quantity + " " + Google2u.UIDB.Instance.GetRow(Google2u.UIDB.rowIds.Energy).GetStringDataByIndex(GameManager.language);
                    break;

                case RewardType.MISSION:
                    rewardSpriteName = "Mission";
                    rewardQuantity = Google2u.UIDB.Instance.GetRow(Google2u.UIDB.rowIds.Mission).GetStringDataByIndex(GameManager.language);
                    break;

                case RewardType.EXP:
                    break;
            }
            
            // The localized template takes {0} as the reward text, {1} as current experience and
            // {2} as the experience the curve requires for the next level.
            lebelDetailsText = string.Format(lebelDetailsText, rewardQuantity, PlayerDataManager.Instance.GetPlayerExp(), PlayerDataManager.Instance.playerLevelUpCurve.expRequired[currentPlayerLevel+1]);
            GenericPromptData data = new GenericPromptData(Google2u.UIDB.Instance.GetRow(Google2u.UIDB.rowIds.Level).GetStringDataByIndex(GameManager.language),
                                                           lebelDetailsText,
                                                           null,
                                                           rewardSpriteName,
                                                           PopUpColor.TEAL,
                                                           ButtonOption.SINGLE,
                                                           null);
            GenericPromptManager.Instance.ShowGenericPromptMenu(data);
        }
    }
}
