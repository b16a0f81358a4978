/*
 * Fills a hero detail screen from one hero card and keeps parts of it animated while it is open.
 * RenderInfo is the entry point. It finds the list the card belongs to and picks the character
 * data to show, real or locked. It then writes every label, icon and bar, and sets per-stat delta
 * markers. In the "Menu" scene those markers compare against the next level; in the "Game" scene
 * they compare against the base data for the same level. Outside "Menu", RenderInfo pauses the
 * game and the assign and back handlers unpause it, so each such call expects one of those
 * handlers to follow. Update pulses the alpha of every delta marker each frame, and the close
 * action given to RenderInfo is kept in a field until the back handler reports it.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Google2u;
using UnityEngine.U2D;

public class HeroStatsManager : MonoBehaviour {

    // Singleton Instance
    private static HeroStatsManager _instance;
    /// <summary>
    /// Returns null until some instance has run Awake, and no code here clears it when that
    /// instance is destroyed.
    /// </summary>
    public static HeroStatsManager Instance {
        get {
            return _instance;
        }
    }

    // Private Variables
    HeroCard currentHeroCard;
    /// <summary>
    /// Written by CheckToRenderLevelUpDelta with the data one level above the card's current level
    /// and only read there.
    /// </summary>
    Character nextLevelData;
    /// <summary>
    /// Written by CheckToRenderBuffDelta with the base data for the card's current level, against
    /// which in-battle values are compared.
    /// </summary>
    Character normalCharacterData;
    /// <summary>
    /// Copied from the card on each render; a MISSION value disables the assign button in the
    /// "Menu" scene.
    /// </summary>
    HeroStatus heroStatus;
    /// <summary>
    /// Replaced on each render by the list matching the card's list type; a card type that matches
    /// no case keeps the previous list.
    /// </summary>
    public List<HeroCard> curList = new List<HeroCard>();

    // Serialized Variables
    [SerializeField] SpriteAtlas heroStatsAtlas;
    [SerializeField] SpriteAtlas typesAtlas;
    [SerializeField] SpriteAtlas rarityAtlas;
    public Button assignButton;

    [Header("Main")]
    public Material grayscaleMat;
    public Image heroCard;
    public Text nameLabel;
    public Text titleLabel;
    public Text levelLabel;
    public Image rarityTag;
    public Text rarityLabel;
    public GameObject epicGlow;
    public GameObject legendaryGlow;

    [Header("Level & Rank")]
    public Image levelBar;
    public Image levelFill;
    int levelUpCost;
    public Text cardCountLabel;
    public Text levelUpCostLabel;
    public LevelUpButton levelUpButton;
    public RankUpButton rankUpButton;
    /// <summary>
    /// Only the RGB of these two colours set in the inspector lasts, because
    /// OscillateLevelUpDeltaVisibility overwrites their alpha every frame.
    /// </summary>
    public Color levelUpDeltaSkrimColor;
    public Color levelUpDeltaLabelColor;
    public GameObject levelUpArrowFlash;
    public GameObject levelUpBarFlash;

    [Header("Tabs")]
    public Button profileTabButton;
    public Button statsTabButton;
    public GameObject profileTabPanel;
    public GameObject statsTabPanel;


    [Header("Type")]
    public Image colorIcon;
    public Text colorLabel;
    public Image raceIcon;
    public Text raceLabel;

    [Header("Stats")]
    public Text hpLabel;
    public Text powerLabel;
    public Text shotsLabel;
    public Text defenseLabel;
    public Tweener powerTweener;

    [Header("Super")]
    public Image superIcon;
    public Text superNameLabel;
    public Text superDescriptionLabel;
    public Text superPowerLabel;

    public Text abilityNameLabel;
    public Text abilityDescriptionLabel;
    public Text abilityPowerLabel;

    [Header("Elemental")]
    public Text burnPowerLabel;
    public Text acidPowerLabel;
    public Text cryoPowerLabel;
    public Text shockPowerLabel;

    [Header("Resistance")]
    public Text burnResistLabel;
    public Text acidResistLabel;
    public Text cryoResistLabel;
    public Text shockResistLabel;
    public Text stasisResistLabel;
    public Text overloadResistLabel;
    public Text decayResistLabel;
    public Text panicResistLabel;

    [Header("Mission")]
    public Text combatSkillLabel;
    public Text intelSkillLabel;
    public Text supportSkillLabel;
    public Text medicSkillLabel;

    [Header("Level Up Deltas")]
    public LevelUpDeltaRenderer hpLevelUpDelta;
    public LevelUpDeltaRenderer powerLevelUpDelta;
    public LevelUpDeltaRenderer shotsLevelUpDelta;
    public LevelUpDeltaRenderer defenseLevelUpDelta;

    public LevelUpDeltaRenderer superPowerLevelUpDelta;

    public LevelUpDeltaRenderer abilityPowerLevelUpDelta;

    public LevelUpDeltaRenderer burnPowerLevelUpDelta;
    public LevelUpDeltaRenderer acidPowerLevelUpDelta;
    public LevelUpDeltaRenderer cryoPowerLevelUpDelta;
    public LevelUpDeltaRenderer shockPowerLevelUpDelta;

    public LevelUpDeltaRenderer burnResistLevelUpDelta;
    public LevelUpDeltaRenderer acidResistLevelUpDelta;
    public LevelUpDeltaRenderer cryoResistLevelUpDelta;
    public LevelUpDeltaRenderer shockResistLevelUpDelta;

    public LevelUpDeltaRenderer combatSkillLevelUpDelta;
    public LevelUpDeltaRenderer intelSkillLevelUpDelta;
    public LevelUpDeltaRenderer supportSkillLevelUpDelta;
    public LevelUpDeltaRenderer medicSkillLevelUpDelta;

    public LevelUpDeltaRenderer stasisResistLevelUpDelta;
    public LevelUpDeltaRenderer overloadResistLevelUpDelta;
    public LevelUpDeltaRenderer decayResistLevelUpDelta;
    public LevelUpDeltaRenderer panicResistLevelUpDelta;

    public Text assignLabel;

    public HeroStatTab curTab;
    /// <summary>
    /// Position of the current card in curList, or -1 when IndexOf does not find it there.
    /// </summary>
    public int cardIndex;

    /// <summary>
    /// Persists between renders and is never reset by OnBackButtonClick, so a later RenderInfo that
    /// passes None leaves the earlier action in place.
    /// </summary>
    public PlayerAction PlayerActionOnClose;

    // MonoBehaviour Methods
    void Awake() {
        // The first instance to wake becomes the singleton; any later one destroys its whole
        // GameObject, not just this component.
        if (_instance == null) {
            _instance = this;
        } else if (_instance != this) {
            Destroy(gameObject);
        }
    }

    // Public Methods
    public void RenderInfo(HeroCard h, HeroStatTab tab, PlayerAction? ActionOnClose = PlayerAction.None) {

        // Passing None keeps the stored close action. A null argument also enters this branch and
        // stores default(PlayerAction), the enum's zero value. Any other value replaces the stored
        // one.
        if (ActionOnClose != PlayerAction.None || ActionOnClose == null)
            PlayerActionOnClose = ActionOnClose.GetValueOrDefault();


        curTab = tab;

        //if we're not in a battle
       if (SceneManager.GetActiveScene().name != "Menu")
        {
            // Every scene except "Menu" pauses here, which is why OnAssignButtonClick and
            // OnBackButtonClick unpause outside "Menu".
            PauseManager.Instance.Pause();
        }

        PlayerActionTracker.Instance.ReportAction(PlayerAction.OnViewHeroStatPage);



        // Check Locked Character
        bool isUnlocked = CharacterDataManager.Instance.IsUnlocked(h.characterData.name);
        // The card is stored before the list lookup because IndexOf below and both delta methods
        // read currentHeroCard.
        currentHeroCard = h;
        Character c = h.characterData; // Get Current Level Hero Card Data

        // Get Current List
        switch(currentHeroCard.cardListType) {
            // Team and Collection lists come from HeroPanelManager and Combat from
            // CombatHeroCardManager; this field holds the same list object, not a copy.
            case CardListType.Team:
                curList = HeroPanelManager.Instance.teamCardList;
                break;
            case CardListType.Collection:
                curList = HeroPanelManager.Instance.heroCardList;
                break;
            case CardListType.Combat:
                curList = CombatHeroCardManager.Instance.heroCards;
                break;
        }

        // Computed before c may be swapped for locked data, and uses only the card itself, so it
        // is the same for locked and unlocked heroes.
        cardIndex = curList.IndexOf(currentHeroCard);

        // If Locked, Instantiate Level 0 Character
        if (!isUnlocked) {
            // Locked heroes show data fetched by name with the fixed level argument 999 in place
            // of the card's own data; every later label that reads c follows this choice, while
            // the delta methods still read h.characterData.
            c = CharacterDataManager.Instance.GetCharacterData(h.characterData.name, 999);
        }

        heroStatus = currentHeroCard.heroStatus;

        // Main
        heroCard.sprite = h.cardImage.sprite;
        // The card art always comes from the card; only the material changes, greyscale for locked
        // heroes.
        if(isUnlocked) {
            heroCard.material = heroCard.defaultMaterial;
        } else {
            heroCard.material = grayscaleMat;
        }
        nameLabel.text = c.GetEntityDisplayName(EntityType.PUFF).ToUpper();
        titleLabel.text = c.GetEntityTitle();

        // Unlocked heroes use the card's own level text. Locked ones build "<Level word> n/n" from
        // the fetched data, so both numbers are c.level, e.g. level 30 gives "LEVEL 30/30".
        if(isUnlocked) {
            levelLabel.text = h.GetLevelLabel(true);
        } else {
            levelLabel.text = UIDB.Instance.GetRow(UIDB.rowIds.Level).GetStringDataByIndex(GameManager.language).ToUpper() + " " + c.level + "/" + c.level;
        }

    

        // Both glows are cleared first so that at most the one matching the current rarity stays
        // on. A rarity outside the four cases shows no glow and keeps the previous label and tag
        // sprite.
        epicGlow.SetActive(false);
        legendaryGlow.SetActive(false);

        switch(c.rarity) {
            case (int)Rarity.COMMON:
                rarityLabel.text = UIDB.Instance.GetRow(UIDB.rowIds.Common).GetStringDataByIndex(GameManager.language);
                rarityTag.sprite = rarityAtlas.GetSprite("CommonTag");
                break;
            case (int)Rarity.RARE:
                rarityLabel.text = UIDB.Instance.GetRow(UIDB.rowIds.Rare).GetStringDataByIndex(GameManager.language);
                rarityTag.sprite = rarityAtlas.GetSprite("RareTag");
                break;
            case (int)Rarity.EPIC:
                rarityLabel.text = UIDB.Instance.GetRow(UIDB.rowIds.Epic).GetStringDataByIndex(GameManager.language);
                rarityTag.sprite = rarityAtlas.GetSprite("EpicTag");
                epicGlow.SetActive(true);
                break;
            case (int)Rarity.LEGENDARY:
                rarityLabel.text = UIDB.Instance.GetRow(UIDB.rowIds.Legendary).GetStringDataByIndex(GameManager.language);
                rarityTag.sprite = rarityAtlas.GetSprite("LegendaryTag");
                legendaryGlow.SetActive(true);
                break;
        }

        // The tile sprite name is the colour type's name plus "Tile", so each colour needs a
        // matching sprite in typesAtlas.
        colorIcon.sprite = typesAtlas.GetSprite(c.colorType.ToString() + "Tile");
        // The parsed ColorType is cast straight to ColorDB.rowIds, which maps by underlying
        // number, so ColorDB rows must keep the same order as ColorType values.
        ColorDB.rowIds colorType = (ColorDB.rowIds)System.Enum.Parse(typeof(ColorType), c.colorType.ToString());
        colorLabel.text = ColorDB.Instance.GetRow(colorType).GetStringDataByIndex(GameManager.language).ToUpper();

        raceIcon.sprite = typesAtlas.GetSprite(c.race.ToString());
        raceLabel.text = c.GetEntityRace().ToUpper();


        // Level & Rank
        if(isUnlocked) {
            // For unlocked heroes the bar shows level progress, or a full UnlockBar once maxed.
            // Locked heroes get the UnlockBar filled by unlock progress.
            if(!c.isMaxedProgress) {
                levelBar.sprite = heroStatsAtlas.GetSprite("LevelBar");
                levelFill.fillAmount = h.GetLevelProgressFillAmount();
            } else {
                levelBar.sprite = heroStatsAtlas.GetSprite("UnlockBar");
                levelFill.fillAmount = 1f;
            }
        } else {
            levelBar.sprite = heroStatsAtlas.GetSprite("UnlockBar");
            levelFill.fillAmount = h.GetUnlockProgressFillAmount();
        }

        // Both buttons are given the card, not c, so they work from the card's own state even for
        // locked heroes.
        levelUpButton.SetupLevelUpButton(currentHeroCard);

        

            
        // The flash depends on the fill just set. A full bar flashes only when not maxed, so a
        // maxed hero forced to fill 1 never flashes; a locked hero with full unlock progress can.
        if(levelFill.fillAmount >= 1f && !c.isMaxedProgress) {
            if(levelUpArrowFlash)
                levelUpArrowFlash.SetActive(true);
            if(levelUpBarFlash)
                levelUpBarFlash.SetActive(true);
        } else {
            if(levelUpArrowFlash)
                levelUpArrowFlash.SetActive(false);
            if(levelUpBarFlash)
                levelUpBarFlash.SetActive(false);
        }

        rankUpButton.SetupRankUpButton(currentHeroCard);

        // Maxed heroes show the "Maxed" text. Others show owned cards over the cards needed for
        // the next level, e.g. quantity 7 at level 3 gives "7/" followed by the requirement for
        // level 4.
        if (isUnlocked) {
            if (c.isMaxedProgress) {
                cardCountLabel.text = UIDB.Instance.GetRow(UIDB.rowIds.Maxed).GetStringDataByIndex(GameManager.language).ToUpper();
            } else {
                cardCountLabel.text = c.quantity.ToString() + "/" + CharacterDataUtility.Instance.GetCardQuantityToLevel(c.level + 1).ToString();
            }
        } else {
            // Locked heroes show the card's own progress counter.
            if(currentHeroCard && cardCountLabel && currentHeroCard.levelProgressLabel) {
                // Each of the three objects is checked first because Unity objects compare false
                // once missing, and the label is left unchanged if any is absent.
                cardCountLabel.text = currentHeroCard.levelProgressLabel.text;
            }
        }
        

        // Stats
        hpLabel.text = c.hp.ToString();
        shotsLabel.text = c.shots.ToString();
        defenseLabel.text = c.defense.ToString();
        // Power is the only stat with an event bonus: when the bonus applies it shows doubled and
        // rounded up, e.g. power 15 shows 30, and the tweener runs.
        switch (SceneManager.GetActiveScene().name) {
            case "Menu":
                // In "Menu" the bonus needs both the hero's event flag and the panel being in
                // EVENT_COMBAT_SETUP; the colour switches between cyan and white here.
                if (c.hasEventBonus && HeroPanelManager.Instance.panelMode == HeroPanelMode.EVENT_COMBAT_SETUP) {
                    powerLabel.color = Color.cyan;
                    powerLabel.text = Mathf.CeilToInt(c.power*2).ToString();
                    powerTweener.enabled = true;
                } else {
                    powerLabel.color = Color.white;
                    powerLabel.text = c.power.ToString();
                    powerTweener.enabled = false;
                    powerLabel.transform.localScale = Vector3.one;
                }
                break;

            case "Game":

                // In "Game" the bonus needs an Event level type. This branch never sets the
                // colour, so the label keeps whatever colour it last had. Disabling the tweener
                // also resets the scale so a scale left mid-tween does not stick.
                if (GameManager.Instance.GetCurrentLevelData().levelType == LevelType.Event && c.hasEventBonus) {
                    powerLabel.text = Mathf.CeilToInt(c.power * 2).ToString();
                    powerTweener.enabled = true;
                } else {
                    powerLabel.text = c.power.ToString();
                    powerTweener.enabled = false;
                    powerLabel.transform.localScale = Vector3.one;
                }
                break;
            default:
                powerLabel.text = c.power.ToString();
                powerTweener.enabled = false;
                powerLabel.transform.localScale = Vector3.one;
                break;
        }
        

        // Super
        superIcon.sprite = c.GetSuperIcon();
        // Names are upper-cased while descriptions keep the case returned by the character data.
        superNameLabel.text = c.GetSuperName().ToUpper();
        superDescriptionLabel.text = c.GetSuperDescription();
        // Super and ability values are shown as raw numbers with no suffix, unlike the
        // resistances, which get a percent sign.
        superPowerLabel.text = c.superValue.ToString();
       
        // Ability
        abilityNameLabel.text = c.GetAbilityName().ToUpper();
        abilityDescriptionLabel.text = c.GetAbilityDescription();
        abilityPowerLabel.text = c.abilityValue.ToString();

        // Elemental
        burnPowerLabel.text = c.burn.ToString();
        cryoPowerLabel.text = c.cryo.ToString();
        shockPowerLabel.text = c.shock.ToString();
        acidPowerLabel.text = c.acid.ToString();

        // Elemental Resistance
        burnResistLabel.text = c.burnResist.ToString() + "%";
        cryoResistLabel.text = c.cryoResist.ToString() + "%";
        shockResistLabel.text = c.shockResist.ToString() + "%";
        acidResistLabel.text = c.acidResist.ToString() + "%";

        // Mission
        combatSkillLabel.text =
            c.combat.ToString() +
            " (" + CharacterDataUtility.Instance.GetRatingOfSkillLevel(c.combat) + ")";
        // Each mission skill shows its number followed by a rating from CharacterDataUtility in
        // parentheses, e.g. 12 becomes "12 (<rating for 12>)".
        supportSkillLabel.text =
            c.support.ToString() +
            " (" + CharacterDataUtility.Instance.GetRatingOfSkillLevel(c.support) + ")"; ;
        intelSkillLabel.text =
            c.intel.ToString() +
            " (" + CharacterDataUtility.Instance.GetRatingOfSkillLevel(c.intel) + ")"; ;
        medicSkillLabel.text =
            c.medic.ToString() +
            " (" + CharacterDataUtility.Instance.GetRatingOfSkillLevel(c.medic) + ")"; ;

        stasisResistLabel.text = c.stasisResist.ToString() + "%";
        panicResistLabel.text = c.panicResist.ToString() + "%";
        decayResistLabel.text = c.decayResist.ToString() + "%";
        // The overload label is fed from hackResist.
        overloadResistLabel.text = c.hackResist.ToString() + "%";

        // Deltas are set only in "Game" (buff over base) and "Menu" (gain to next level); in any
        // other scene the markers keep their previous values.
        switch(SceneManager.GetActiveScene().name) {
            case "Game":
                CheckToRenderBuffDelta(h);
                break;
            case "Menu":
                CheckToRenderLevelUpDelta(h);
                break;
        }

        // Reapplies the stored tab so the panels and tab buttons match curTab on every render.
        SetTab(curTab);

        // The assign row exists only in "Menu". Mission status is checked before lock status, so a
        // hero on a mission always shows the mission text.
        if(SceneManager.GetActiveScene().name == "Menu") {
            assignButton.transform.parent.gameObject.SetActive(true);
            // Blocked states disable the button and grey the label; the open state re-enables it,
            // so each render fully resets all three properties.
            if(heroStatus == HeroStatus.MISSION) {
                assignButton.interactable = false;
                assignLabel.text = "[HERO ON MISSION]";
                assignLabel.color = Color.gray;
            } else if(!CharacterDataManager.Instance.IsUnlocked(h.characterData.name)) {
                assignButton.interactable = false;
                assignLabel.text = "[OPEN CHESTS TO UNLOCK]";
                assignLabel.color = Color.gray;
            } else {
                assignButton.interactable = true;
                assignLabel.text = "ASSIGN";
                assignLabel.color = Color.white;
            }
        } else {
            assignButton.transform.parent.gameObject.SetActive(false);
        }
        
    }

    /// <summary>
    /// Sets each marker to the next level's value minus the current one, e.g. hp 100 now and 112
    /// next gives +12. It reads the card's own data even for locked heroes.
    /// </summary>
    void CheckToRenderLevelUpDelta(HeroCard _h) {
        // Requests level + 1 with no upper bound check, so what a maxed hero shows depends on what
        // GetCharacterData returns for that level.
        nextLevelData = CharacterDataManager.Instance.GetCharacterData(_h.characterData.name, _h.characterData.level + 1);

        hpLevelUpDelta.Initialize(nextLevelData.hp - _h.characterData.hp,currentHeroCard);
        powerLevelUpDelta.Initialize(nextLevelData.power - _h.characterData.power, currentHeroCard);
        shotsLevelUpDelta.Initialize(nextLevelData.shots - _h.characterData.shots, currentHeroCard);
        defenseLevelUpDelta.Initialize(nextLevelData.defense - _h.characterData.defense, currentHeroCard);

        superPowerLevelUpDelta.Initialize(nextLevelData.superValue - _h.characterData.superValue, currentHeroCard);

        abilityPowerLevelUpDelta.Initialize(nextLevelData.abilityValue - _h.characterData.abilityValue, currentHeroCard);

        burnPowerLevelUpDelta.Initialize(nextLevelData.burn - _h.characterData.burn, currentHeroCard);
        cryoPowerLevelUpDelta.Initialize(nextLevelData.cryo - _h.characterData.cryo, currentHeroCard);
        shockPowerLevelUpDelta.Initialize(nextLevelData.shock - _h.characterData.shock, currentHeroCard);
        acidPowerLevelUpDelta.Initialize(nextLevelData.acid - _h.characterData.acid, currentHeroCard);

        burnResistLevelUpDelta.Initialize(nextLevelData.burnResist - _h.characterData.burnResist, currentHeroCard);
        cryoResistLevelUpDelta.Initialize(nextLevelData.cryoResist - _h.characterData.cryoResist, currentHeroCard);
        shockResistLevelUpDelta.Initialize(nextLevelData.shockResist - _h.characterData.shockResist, currentHeroCard);
        acidResistLevelUpDelta.Initialize(nextLevelData.acidResist - _h.characterData.acidResist, currentHeroCard);

        combatSkillLevelUpDelta.Initialize(nextLevelData.combat - _h.characterData.combat, currentHeroCard);
        intelSkillLevelUpDelta.Initialize(nextLevelData.intel - _h.characterData.intel, currentHeroCard);
        supportSkillLevelUpDelta.Initialize(nextLevelData.support - _h.characterData.support, currentHeroCard);
        medicSkillLevelUpDelta.Initialize(nextLevelData.medic - _h.characterData.medic, currentHeroCard);

        stasisResistLevelUpDelta.Initialize(nextLevelData.stasisResist - _h.characterData.stasisResist, currentHeroCard);
        panicResistLevelUpDelta.Initialize(nextLevelData.panicResist - _h.characterData.panicResist, currentHeroCard);
        decayResistLevelUpDelta.Initialize(nextLevelData.decayResist - _h.characterData.decayResist, currentHeroCard);
        overloadResistLevelUpDelta.Initialize(nextLevelData.hackResist - _h.characterData.hackResist, currentHeroCard);

    }

    /// <summary>
    /// Sets each marker to the live value minus the base value at the same level, e.g. power 130 in
    /// battle over a base of 100 gives 30.
    /// </summary>
    void CheckToRenderBuffDelta(HeroCard _h) {
        normalCharacterData = CharacterDataManager.Instance.GetCharacterData(_h.characterData.name, _h.characterData.level);

        // The subtraction order is the reverse of CheckToRenderLevelUpDelta because here the
        // card's data is the larger, buffed side.
        hpLevelUpDelta.Initialize(_h.characterData.hp - normalCharacterData.hp, currentHeroCard);
        powerLevelUpDelta.Initialize(_h.characterData.power - normalCharacterData.power, currentHeroCard);
        shotsLevelUpDelta.Initialize(_h.characterData.shots - normalCharacterData.shots, currentHeroCard);
        defenseLevelUpDelta.Initialize(_h.characterData.defense - normalCharacterData.defense, currentHeroCard);

        superPowerLevelUpDelta.Initialize(_h.characterData.superValue - normalCharacterData.superValue, currentHeroCard);

        abilityPowerLevelUpDelta.Initialize(_h.characterData.abilityValue - normalCharacterData.abilityValue, currentHeroCard);

        burnPowerLevelUpDelta.Initialize(_h.characterData.burn - normalCharacterData.burn, currentHeroCard);
        cryoPowerLevelUpDelta.Initialize(_h.characterData.cryo - normalCharacterData.cryo, currentHeroCard);
        shockPowerLevelUpDelta.Initialize(_h.characterData.shock - normalCharacterData.shock, currentHeroCard);
        acidPowerLevelUpDelta.Initialize(_h.characterData.acid - normalCharacterData.acid, currentHeroCard);

        burnResistLevelUpDelta.Initialize(_h.characterData.burnResist - normalCharacterData.burnResist, currentHeroCard);
        cryoResistLevelUpDelta.Initialize(_h.characterData.cryoResist - normalCharacterData.cryoResist, currentHeroCard);
        shockResistLevelUpDelta.Initialize(_h.characterData.shockResist - normalCharacterData.shockResist, currentHeroCard);
        acidResistLevelUpDelta.Initialize(_h.characterData.acidResist - normalCharacterData.acidResist, currentHeroCard);

        combatSkillLevelUpDelta.Initialize(_h.characterData.combat - normalCharacterData.combat, currentHeroCard);
        intelSkillLevelUpDelta.Initialize(_h.characterData.intel - normalCharacterData.intel, currentHeroCard);
        supportSkillLevelUpDelta.Initialize(_h.characterData.support - normalCharacterData.support, currentHeroCard);
        medicSkillLevelUpDelta.Initialize(_h.characterData.medic - normalCharacterData.medic, currentHeroCard);

        stasisResistLevelUpDelta.Initialize(_h.characterData.stasisResist - normalCharacterData.stasisResist, currentHeroCard);
        panicResistLevelUpDelta.Initialize(_h.characterData.panicResist - normalCharacterData.panicResist, currentHeroCard);
        decayResistLevelUpDelta.Initialize(_h.characterData.decayResist - normalCharacterData.decayResist, currentHeroCard);
        overloadResistLevelUpDelta.Initialize(_h.characterData.hackResist - normalCharacterData.hackResist, currentHeroCard);

    }

    // Update is called once per frame
    void Update () {
        // Runs every frame while this component is enabled, whether or not the screen is showing.
        OscillateLevelUpDeltaVisibility();
	}

    void OscillateLevelUpDeltaVisibility() {
        // The alpha follows sin(unscaledTime × 4), a wave from -1 to 1 lasting about 1.57 seconds.
        // Unscaled time keeps it moving when Time.timeScale is 0.
        levelUpDeltaLabelColor.a = Mathf.Sin(Time.unscaledTime * 4f);
        levelUpDeltaSkrimColor.a = levelUpDeltaLabelColor.a;

        // All twenty markers receive the same pair of colours, so they pulse in step.
        hpLevelUpDelta.UpdateRender(levelUpDeltaLabelColor, levelUpDeltaSkrimColor);
        powerLevelUpDelta.UpdateRender(levelUpDeltaLabelColor, levelUpDeltaSkrimColor);
        shotsLevelUpDelta.UpdateRender(levelUpDeltaLabelColor, levelUpDeltaSkrimColor);
        defenseLevelUpDelta.UpdateRender(levelUpDeltaLabelColor, levelUpDeltaSkrimColor);

        superPowerLevelUpDelta.UpdateRender(levelUpDeltaLabelColor, levelUpDeltaSkrimColor);

        abilityPowerLevelUpDelta.UpdateRender(levelUpDeltaLabelColor, levelUpDeltaSkrimColor);

        burnPowerLevelUpDelta.UpdateRender(levelUpDeltaLabelColor, levelUpDeltaSkrimColor);
        cryoPowerLevelUpDelta.UpdateRender(levelUpDeltaLabelColor, levelUpDeltaSkrimColor);
        shockPowerLevelUpDelta.UpdateRender(levelUpDeltaLabelColor, levelUpDeltaSkrimColor);
        acidPowerLevelUpDelta.UpdateRender(levelUpDeltaLabelColor, levelUpDeltaSkrimColor);

        burnResistLevelUpDelta.UpdateRender(levelUpDeltaLabelColor, levelUpDeltaSkrimColor);
        cryoResistLevelUpDelta.UpdateRender(levelUpDeltaLabelColor, levelUpDeltaSkrimColor);
        shockResistLevelUpDelta.UpdateRender(levelUpDeltaLabelColor, levelUpDeltaSkrimColor);
        acidResistLevelUpDelta.UpdateRender(levelUpDeltaLabelColor, levelUpDeltaSkrimColor);

        combatSkillLevelUpDelta.UpdateRender(levelUpDeltaLabelColor, levelUpDeltaSkrimColor);
        intelSkillLevelUpDelta.UpdateRender(levelUpDeltaLabelColor, levelUpDeltaSkrimColor);
        supportSkillLevelUpDelta.UpdateRender(levelUpDeltaLabelColor, levelUpDeltaSkrimColor);
        medicSkillLevelUpDelta.UpdateRender(levelUpDeltaLabelColor, levelUpDeltaSkrimColor);

        stasisResistLevelUpDelta.UpdateRender(levelUpDeltaLabelColor, levelUpDeltaSkrimColor);
        panicResistLevelUpDelta.UpdateRender(levelUpDeltaLabelColor, levelUpDeltaSkrimColor);
        decayResistLevelUpDelta.UpdateRender(levelUpDeltaLabelColor, levelUpDeltaSkrimColor);
        overloadResistLevelUpDelta.UpdateRender(levelUpDeltaLabelColor, levelUpDeltaSkrimColor);
    }

    void SetTab(HeroStatTab t) {
        // Tab values outside Profile and Stats change nothing.
        switch(t) {
            case HeroStatTab.Profile:
                ShowProfileTab();
                break;
            case HeroStatTab.Stats:
                ShowStatsTab();
                break;
        }
    }

    // Public Methods
    public void ShowProfileTab() {
        // The tab being shown has its button disabled and the other enabled, so only the hidden
        // tab can be clicked.
        profileTabPanel.SetActive(true);
        profileTabButton.interactable = false;
        statsTabPanel.SetActive(false);
        statsTabButton.interactable = true;
        curTab = HeroStatTab.Profile;
    }

    /// <summary>
    /// Mirrors ShowProfileTab; it also updates curTab so a later RenderInfo reopens on this tab.
    /// </summary>
    public void ShowStatsTab() {
        profileTabPanel.SetActive(false);
        profileTabButton.interactable = true;
        statsTabPanel.SetActive(true);
        statsTabButton.interactable = false;
        curTab = HeroStatTab.Stats;
    }

    public void OnAssignButtonClick() {
        // Undoes the pause RenderInfo applies outside "Menu" before handing the card to the team
        // assignment menu.
        if(SceneManager.GetActiveScene().name != "Menu") {
            PauseManager.Instance.Unpause();
        }
        // Uses the card stored by the last RenderInfo, so this handler must only run after a
        // render.
        HeroPanelManager.Instance.ShowMainTeamAssignmentMenu(currentHeroCard);
    }

    public void OnBackButtonClick() {

        // Outside "Menu" this only unpauses, so the stored close action is never reported there.
        if (SceneManager.GetActiveScene().name != "Menu") {
            PauseManager.Instance.Unpause();

        }
        else
        {

            // In "Menu" the stored action is reported on every close unless it is None, and since
            // it is not cleared it repeats on later closes too.
            if (PlayerActionOnClose != PlayerAction.None)
            {
                Debug.Log("Closing Stats. Showing " + PlayerActionOnClose);
                PlayerActionTracker.Instance.ReportAction(PlayerActionOnClose);

            }
        }
    }
}
