/*
 * Runs the setup screen for event battles. InitializeCombatSetup stores the level and shows the
 * current event's colour and race bonus icons with their localized names, the stamina cost and the
 * hero panel, then opens the menu. Relayout reacts to the hero assign page. LoadLevel spends event
 * stamina and starts the combat scene. CloseEventCombatSetupMenu returns to the screen that fits
 * the event type.
 */
using System;
using Google2u;
using UnityEngine;
using UnityEngine.U2D;
using UnityEngine.UI;

public class EventCombatSetupManager : MonoBehaviour
{
    public static EventCombatSetupManager Instance
    {
        get
        {
            return EventCombatSetupManager._instance;
        }
    }

    private void Awake()
    {
        if (EventCombatSetupManager._instance == null)
        {
            EventCombatSetupManager._instance = this;
        }
        if (EventCombatSetupManager._instance != this)
        {
            UnityEngine.Object.Destroy(base.gameObject);
        }
    }

    private void OnEnable()
    {
        PlayerActionTracker.OnPlayerAction += this.Relayout;
    }

    private void OnDisable()
    {
        PlayerActionTracker.OnPlayerAction -= this.Relayout;
    }

    public void InitializeCombatSetup(LevelData _levelData)
    {
        this.currentLevelData = _levelData;
        MenuEventManager.Instance.HideMenu("EventMenu");
        // Colour sprites are looked up by the colour bonus name plus "Tile", while race sprites
        // use the bare race name. The flash images reuse the same sprites.
        this.colorBonusIcon.sprite = this.typesAtlas.GetSprite(SpecialEventManager.Instance.eventData.colorBonus.ToString() + "Tile");
        this.colorBonusIconFlash.sprite = this.colorBonusIcon.sprite;
        // Parses the colour bonus name as a ColorType and casts it to a ColorDB row id, which maps
        // by numeric value. The two enums must therefore list members in the same order to reach
        // the right row. The localized text is shown in upper case.
        this.colorBonusLabel.text = ColorDB.Instance.GetRow((ColorDB.rowIds)Enum.Parse(typeof(ColorType), SpecialEventManager.Instance.eventData.colorBonus.ToString(), false)).GetStringDataByIndex(GameManager.language).ToUpper();
        this.raceBonusIcon.sprite = this.typesAtlas.GetSprite(SpecialEventManager.Instance.eventData.raceBonus.ToString());
        this.raceBonusIconFlash.sprite = this.raceBonusIcon.sprite;
        this.raceBonusLabel.text = RaceDB.Instance.GetRow(SpecialEventManager.Instance.eventData.raceBonus).GetStringDataByIndex(GameManager.language).ToUpper();
        this.levelStaminaCostLabel.text = string.Format("x{0}", this.currentLevelData.staminaCost);
        // Uses the event combat-setup mode; ResetHeroPanel later hides the bonuses and returns the
        // panel.
        base.StartCoroutine(HeroPanelManager.Instance.ReparentMenuRoutine(this.heroRoot, SortMode.LEVEL, InteractMode.EXAMINE, true, true, true, false, HeroPanelMode.EVENT_COMBAT_SETUP));
        MenuEventManager.Instance.ShowMenu("EventCombatSetupMenu");
    }

    public void Relayout(PlayerAction action, params string[] param)
    {
        switch (action)
        {
            case PlayerAction.OnViewHeroAssignPage:
                this.headerRoot.SetActive(false);
                this.navigationRoot.SetActive(false);
                return;
            // Re-checks the bonuses when the assign page closes, because the party may have
            // changed there.
            case PlayerAction.OnDismissAssignHeroPage:
                this.headerRoot.SetActive(true);
                this.navigationRoot.SetActive(true);
                HeroPanelManager.Instance.CheckBonuses();
                return;
            default:
                return;
        }
    }

    /// <summary>
    /// Passes true to UseStamina where the normal setup screen passes false, and does nothing if it
    /// fails. No menu dismissal runs before the transition.
    /// </summary>
    public void LoadLevel()
    {
        if (StaminaManager.Instance.UseStamina(this.currentLevelData.staminaCost, true))
        {
            PlayerActionTracker.Instance.ReportAction(PlayerAction.OnDeployForCombat, new string[]
            {
                PartyDataManager.Instance.GetActivePartyData().party0[0],
                PartyDataManager.Instance.GetActivePartyData().party0[1],
                PartyDataManager.Instance.GetActivePartyData().party0[2]
            });
            GameManager.Instance.SetLevelData(this.currentLevelData);
            PlayerActionTracker.Instance.ReportAction(PlayerAction.OnTransitionToCombatScene, null);
            TransitionManager.Instance.TransitionOut("Game");
        }
    }

    public void ResetHeroPanel()
    {
        HeroPanelManager.Instance.HideBonuses();
        HeroPanelManager.Instance.ResetParent();
    }

    /// <summary>
    /// Resets the hero panel before hiding the menu. Loot-farming events return to EventMenu,
    /// leaderboard events open the leaderboard, and any other type only logs.
    /// </summary>
    public void CloseEventCombatSetupMenu()
    {
        this.ResetHeroPanel();
        MenuEventManager.Instance.HideMenu("EventCombatSetupMenu");
        switch (SpecialEventManager.Instance.eventData.eventType)
        {
            case SpecialEventType.LootFarming:
                MenuEventManager.Instance.ShowMenu("EventMenu");
                return;
            case SpecialEventType.CompetitiveLeaderboard:
                LeaderboardManager.Instance.ShowLeaderboard();
                return;
            default:
                UnityEngine.Debug.Log("<color=yellow>UNDEFINED CASE</color>");
                return;
        }
    }

    private LevelData currentLevelData;

    [Header("Setup")]
    [SerializeField]
    private Transform heroRoot;

    [SerializeField]
    private Text levelStaminaCostLabel;

    [SerializeField]
    private Image colorBonusIcon;

    [SerializeField]
    private Image raceBonusIcon;

    [SerializeField]
    private Image colorBonusIconFlash;

    [SerializeField]
    private Image raceBonusIconFlash;

    [SerializeField]
    private Text colorBonusLabel;

    [SerializeField]
    private Text raceBonusLabel;

    [SerializeField]
    private SpriteAtlas typesAtlas;

    [Header("Relayout")]
    [SerializeField]
    private GameObject navigationRoot;

    [SerializeField]
    private GameObject headerRoot;

    private static EventCombatSetupManager _instance;
}
