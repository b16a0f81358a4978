/*
 * Draws one hero card in a Unity hero list, either as an empty party placeholder or bound to a
 * Character, and handles clicks and sorting for it. Callers bind data with SetCharacterData, set
 * the owned flag with SetOwnership, and then call SetCardDisplay. SetCardDisplay reads that flag
 * to choose the sprite tint, labels, progress bar, stars, rarity frame, stats and status label,
 * and finishes by updating the dim overlay. The heroStatus it computes is later read by SetDim.
 * CompareTo orders cards by the sortMode held in HeroPanelManager. Interact sends a click to
 * examining, mission assignment or party removal, based on that manager's interactMode.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Google2u;
using UnityEngine.SceneManagement;
using DG;
using UnityEngine.U2D;

public class HeroCard : MonoBehaviour, System.IComparable<HeroCard>
{
    /// <summary>
    /// SetNull and SetCharacterData switch these two roots in opposite directions, and either may
    /// be left unassigned because both are null-checked.
    /// </summary>
    public GameObject mainRoot;
    public GameObject nullRoot;

    /// <summary>
    /// Supplies the "LevelBar" and "UnlockBar" sprites that SetCardDisplay swaps onto barImage.
    /// </summary>
    public SpriteAtlas heroPageAtlas;
    public Image cardImage;
    /// <summary>
    /// Paired with unownedColor, this is applied to cardImage for unowned heroes; owned heroes get
    /// the image's default material back.
    /// </summary>
    public Material grayscaleMat;

    public Text quantityLabel, levelLabel;
    public Image barImage;
    public Image levelProgressFill;
    public Text levelProgressLabel;
    public GameObject levelProgressBar;

    /// <summary>
    /// SetRank walks these two arrays with the same index, bounded by activeStars.Length, so stars
    /// needs at least as many entries as activeStars.
    /// </summary>
    public GameObject[] stars;
    public GameObject[] activeStars;
    /// <summary>
    /// Indexed directly by characterData.rarity, so rarity 0 selects the first frame.
    /// </summary>
    public GameObject[] rarityCards;

    /// <summary>
    /// Indexed by colorType minus one, so colorType must run from 1 to colors.Length.
    /// </summary>
    public GameObject[] colors;

    public GameObject glow;

    public GameObject expeditionStats;
    /// <summary>
    /// When the array is non-empty, SetCardDisplay writes all four entries, so it needs at least
    /// four labels.
    /// </summary>
    public Text[] expeditionStatsLabel; //0: Combat 1:Intel 2:Support 3:Medic

    /// <summary>
    /// Indexed by the integer value of HeroStatus when status is shown; null entries are skipped.
    /// </summary>
    public GameObject[] statusLabels;

    public Mask cardMask;

    public GameObject dim;

    public GameObject selectedIcon;

    public Color unownedColor;

    public MenuButton menuButton;

    public Image bonusEffect;

    public GameObject levelUpArrowFlash;
    public GameObject levelUpArrowPanel;
    public GameObject levelUpBarFlash;

    public GameObject unlockButton, unlockButtonFlash;

    public CardListType cardListType;

    /// <summary>
    /// Written only when SetCardDisplay runs with status shown; otherwise it keeps its earlier
    /// value, which SetDim still reads in mission-assignment mode.
    /// </summary>
    [HideInInspector]
    public HeroStatus heroStatus;

    /// <summary>
    /// Drives the display branches, the unowned-last rule in CompareTo, and whether ExamineCard
    /// opens stats or tries to unlock.
    /// </summary>
    bool owned;

    /// <summary>
    /// SetNull writes a placeholder name into this object rather than replacing it, so the card
    /// must already hold one.
    /// </summary>
    public Character characterData;

    //Sets this card as a null, which Is an empty card holder
    public void SetNull(int index)
    {
        if (mainRoot != null)
        {
            mainRoot.SetActive(false);
        }
        if (nullRoot != null)
        {
            nullRoot.SetActive(true);
        }
        // Placeholders are recognized by this prefix. RemoveCard skips any name containing
        // "EMPTYSLOT", while ExamineCard rejects only indices 0 to 2 and the empty string.
        characterData.name = string.Format("EMPTYSLOT{0}", index);
        

        // Hides the level-up arrow, arrow panel and unlock button so a placeholder shows no
        // upgrade or unlock prompts from earlier data.
        if (levelUpArrowFlash)
        {
            levelUpArrowFlash.SetActive(false);
        }

        if (levelUpArrowPanel)
        {
            levelUpArrowPanel.SetActive(false);
        }

        if (unlockButton)
        {
            unlockButton.SetActive(false);
        }
    }

    public void SetCharacterData(Character _characterData)
    {
        if (mainRoot != null)
        {
            mainRoot.SetActive(true);
        }
        if (nullRoot != null)
        {
            nullRoot.SetActive(false);
        }

        // Stores the new data, then writes localized display name, title and race into it;
        // TryUnlock later reads displayName for its prompts.
        characterData = _characterData;

        characterData.displayName = characterData.GetEntityDisplayName(EntityType.PUFF);
        characterData.displayTitle = characterData.GetEntityTitle();
        characterData.displayRace = characterData.GetEntityRace();
    }

    public void SetOwnership(bool _owned)
    {
        owned = _owned;

        // Only the unowned case dims here. Passing true leaves any existing dim in place, because
        // SetDim clears it only in examine mode.
        if (!owned)
        {
            SetDim();
        }
    }

    public void SetCardListType(CardListType t)
    {
        cardListType = t;
    }

    public void SetCardDisplay(bool _showStatus)
    {
        // The bonus overlay mirrors the card sprite, so the event-bonus effect matches the hero's
        // art.
        cardImage.sprite = characterData.GetCard();
        
        if (bonusEffect)
        {
            bonusEffect.sprite = cardImage.sprite;
        }

        if (owned)
        {
            cardImage.color = Color.white;
            cardImage.material = cardImage.defaultMaterial;
        }
        else
        {
            cardImage.color = unownedColor;
            cardImage.material = grayscaleMat;
        }

        if (quantityLabel)
        {
            if (owned)
            {
                quantityLabel.text = characterData.quantity.ToString();
            }
            else
            {
                // Unowned cards show zero copies regardless of the stored quantity.
                quantityLabel.text = "0";
            }
        }

        if (levelLabel)
        {
            if (owned)
            {
                levelLabel.text = GetLevelLabel(false);
            }
            else
            {
                // Unowned heroes show their name in place of a level.
                levelLabel.text = characterData.GetEntityDisplayName(EntityType.PUFF);
            }            
        }

        if (colors.Length > 0)
        {
            // Turns every color marker off, then turns on just the one for this hero's colorType.
            for (int i = 0; i < colors.Length; i++)
            {
                colors[i].SetActive(false);
            }
            colors[(int)characterData.colorType - 1].SetActive(true);
        }

        // For owned heroes, the bar tracks cards toward the next level; a maxed hero gets a full
        // bar with the unlock sprite.
        if (owned && levelProgressFill != null)
        {
            //set progress back to normal after card level ups.
            if (!characterData.isMaxedProgress)
            {
                levelProgressFill.fillAmount = GetLevelProgressFillAmount();
                barImage.sprite = heroPageAtlas.GetSprite("LevelBar");
            }
            //if maxed, fill the bar and use the unlock bar sprite.
            else
            {
                levelProgressFill.fillAmount = 1f;
                barImage.sprite = heroPageAtlas.GetSprite("UnlockBar");
            }

            //shows flashes if enough cards to level up.
            if (levelProgressFill.fillAmount >= 1f && !characterData.isMaxedProgress)
            {
                if (levelUpArrowFlash)
                {
                    levelUpArrowFlash.SetActive(true);
                }

                if (levelUpBarFlash)
                {
                    levelUpBarFlash.SetActive(true);
                }
            }
            else
            {
                if (levelUpArrowFlash)
                {
                    levelUpArrowFlash.SetActive(false);
                }

                if (levelUpBarFlash)
                {
                    levelUpBarFlash.SetActive(false);
                }
            }
            unlockButtonFlash.SetActive(false);
        }
        else if (!owned && levelProgressFill != null)
        {
            levelProgressFill.fillAmount = GetUnlockProgressFillAmount();
            if (levelProgressFill.fillAmount >= 1f)
            {
                levelUpBarFlash.SetActive(true);
                unlockButtonFlash.SetActive(true);
            }
            else
            {
                levelUpBarFlash.SetActive(false);
                unlockButtonFlash.SetActive(false);
            }
            barImage.sprite = heroPageAtlas.GetSprite("UnlockBar");
            levelUpArrowFlash.SetActive(false);
        }

        if (levelProgressLabel)
        {
            // Owned heroes are measured against the cost of level + 1, and unowned heroes against
            // the unlock cost for their name. For example, 7 cards with 10 required reads "7/10";
            // a maxed hero shows the localized "Maxed" text in upper case.
            int cardQuantityReq = 0;

            if (owned)
            {
                cardQuantityReq = CharacterDataUtility.Instance.GetCardQuantityToLevel(characterData.level + 1);
            }
            else
            {
                cardQuantityReq = CharacterDataUtility.Instance.GetCardQuantityToUnlock(characterData.name);
            }
            if (!characterData.isMaxedProgress)
            {
                levelProgressLabel.text = string.Format("{0}/{1}", characterData.quantity, cardQuantityReq);
            }
            else
            {
                levelProgressLabel.text = UIDB.Instance.GetRow(Google2u.UIDB.rowIds.Maxed).GetStringDataByIndex(GameManager.language).ToUpper();
            }
        }

        if (unlockButton)
        {
            unlockButton.SetActive(!owned);
        }

        // The stars reflect the owned flag, so they depend on SetOwnership having been called
        // first.
        SetRank(activeStars, stars);

        if (rarityCards.Length > 0)
        {
            // Hides every rarity frame, then shows only the one for this hero's rarity.
            for (int i = 0; i < rarityCards.Length; i++)
            {
                rarityCards[i].SetActive(false);
            }
            rarityCards[characterData.rarity].SetActive(true);
        }

        if (expeditionStatsLabel.Length > 0)
        {
            // Each raw skill value is turned into a rating string, in the label order combat,
            // intel, support, medic.
            expeditionStatsLabel[0].text = CharacterDataUtility.Instance.GetRatingOfSkillLevel(characterData.combat);
            expeditionStatsLabel[1].text = CharacterDataUtility.Instance.GetRatingOfSkillLevel(characterData.intel);
            expeditionStatsLabel[2].text = CharacterDataUtility.Instance.GetRatingOfSkillLevel(characterData.support);
            expeditionStatsLabel[3].text = CharacterDataUtility.Instance.GetRatingOfSkillLevel(characterData.medic);
        }

        //hides status labels
        for (int i = 0; i < statusLabels.Length; i++)
        {
            if (statusLabels[i] != null)
            {
                statusLabels[i].SetActive(false);
            }
        }

        if (cardMask)
        {
            // The mask is enabled only when status is shown.
            cardMask.enabled = _showStatus;
        }

        // Status is TEAM if the hero's name is in the active party list. Otherwise it is MISSION
        // if any mission hero has the same name, and FREE if neither applies. The result is cast
        // to an int to pick the label.
        if (_showStatus)
        {
            List<string> currentParty = PartyDataManager.Instance.GetActivePartyData().GetCurrentPartyList();
            List<ActiveMissionHeroData> missionHeroes = PartyDataManager.Instance.GetActivePartyData().heroesInMissionsList;
            heroStatus = HeroStatus.FREE;
            if (currentParty.Contains(characterData.name))
            {
                heroStatus = HeroStatus.TEAM;
            }
            else
            {
                for (int j = 0; j < missionHeroes.Count; j++)
                {
                    if (missionHeroes[j].name == characterData.name)
                    {
                        heroStatus = HeroStatus.MISSION;
                    }
                }
            }
            int index = (int)heroStatus;

            if (statusLabels[index] != null)
            {
                statusLabels[index].SetActive(true);
            }
        }

        // Runs last so the overlay reflects the heroStatus just computed.
        SetDim();
    }

    public string GetLevelLabel(bool withCap)
    {

        if (owned)
        {
            //if(withCap == true, type in maxlevel, if withCap is false, just type in level.
            if (withCap)
            {
                // With the cap, the label reads the localized level word, the current level, and a
                // cap of 20 plus 20 per rank. For example, level 5 at rank 1 gives "5/40". The
                // language index here comes from PlayerPrefs "Language" rather than
                // GameManager.language.
                return string.Format(Google2u.UIDB.Instance.GetRow(Google2u.UIDB.rowIds.Level).GetStringDataByIndex(PlayerPrefs.GetInt("Language")) + " " + characterData.level.ToString() + "/{0}", (20 + (characterData.GetRank() * 20)));
            }
            else
            {
                return Google2u.UIDB.Instance.GetRow(Google2u.UIDB.rowIds.Level).GetStringDataByIndex(PlayerPrefs.GetInt("Language")) + " " + characterData.level.ToString();
            }
        }
        // Unowned heroes have no level to show.
        return "-";
    }

    public float GetLevelProgressFillAmount()
    {
        if (owned)
        {
            // Held as a float so the division below is fractional. For example, 3 cards against 10
            // gives 0.3, and 12 against 10 clamps to 1.
            float cardQuantityReq = CharacterDataUtility.Instance.GetCardQuantityToLevel(characterData.level + 1);
            // A requirement of zero reads as an empty bar, where float division would otherwise
            // yield a full one.
            if (cardQuantityReq == 0)
            {
                return 0f;
            }
            return Mathf.Clamp01(characterData.quantity / cardQuantityReq);
        }
        else
        {
            return 0f;
        }
    }

    public float GetUnlockProgressFillAmount()
    {
        // Unlike the level fill, this doesn't check ownership; SetCardDisplay calls it only for
        // unowned heroes.
        float cardQuantityReq = CharacterDataUtility.Instance.GetCardQuantityToUnlock(characterData.name);
        if (cardQuantityReq == 0)
        {
            return 0f;
        }
        return Mathf.Clamp01(characterData.quantity / cardQuantityReq);
    }

    public void SetRank(GameObject[] _activeStars, GameObject[] _stars)
    {
        if (_activeStars.Length > 0)
        {
            int maxRank = characterData.GetMaxRank();
            for (int j = 0; j < _activeStars.Length; j++)
            {
                if (owned)
                {
                    // Stars are zero-based, so rank 0 lights the first star and rank 2 lights the
                    // first three.
                    if (j <= characterData.GetRank())
                    {
                        _activeStars[j].SetActive(true);
                    }
                    else
                    {
                        _activeStars[j].SetActive(false);
                    }

                    // The frame shows star slots up to the hero's max rank, counted the same
                    // zero-based way.
                    if (j <= maxRank)
                    {
                        _stars[j].SetActive(true);
                    }
                    else
                    {
                        _stars[j].SetActive(false);
                    }
                }
                else
                {
                    // For unowned heroes only the frame stars are hidden, and the active stars
                    // keep their previous state.
                    _stars[j].SetActive(false);
                }
            }
        }
    }

    /// <summary>
    /// A negative result sorts this card first, and a null other sorts after this card.
    /// </summary>
    public int CompareTo(HeroCard other)
    {
        if (other == null)
        {
            return -1;
        }

        // In every mode except QUANTITY, an unowned card sorts after an owned one before any stat
        // is compared.
        if (HeroPanelManager.Instance.sortMode != SortMode.QUANTITY && !owned && other.owned)
        {
            return 1;
        }

        switch (HeroPanelManager.Instance.sortMode)
        {
            case SortMode.LEVEL:
                // Stat modes sort higher values first. The "other is higher" branch also needs
                // equal ownership, so an owned card against a higher unowned card falls through to
                // the ownership tie-break. For example, an owned level 3 card against an unowned
                // level 5 card returns -1.
                if (other.characterData.level > this.characterData.level && other.owned == owned)
                {
                    return 1;
                }
                else if (other.characterData.level < this.characterData.level)
                {
                    return -1;
                }

                // With equal values, an owned card sorts first; otherwise the pair counts as
                // equal.
                if (owned && !other.owned)
                {
                    return -1;
                }

                return 0;
            case SortMode.RANK:
                if (other.characterData.GetRank() > this.characterData.GetRank() && other.owned == owned)
                {
                    return 1;
                }
                else if (other.characterData.GetRank() < this.characterData.GetRank())
                {
                    return -1;
                }

                if (owned && !other.owned)
                {
                    return -1;
                }

                return 0;
            case SortMode.POWER:
                if (other.characterData.power > this.characterData.power && other.owned == owned)
                {
                    return 1;
                }
                else if (other.characterData.power < this.characterData.power)
                {
                    return -1;
                }

                if (owned && !other.owned)
                {
                    return -1;
                }

                return 0;
            case SortMode.HP:
                if (other.characterData.hp > this.characterData.hp && other.owned == owned)
                {
                    return 1;
                }
                else if (other.characterData.hp < this.characterData.hp)
                {
                    return -1;
                }

                if (owned && !other.owned)
                {
                    return -1;
                }

                return 0;
            case SortMode.COLOR:
                if (other.characterData.colorType > this.characterData.colorType && other.owned == owned)
                {
                    return 1;
                }
                else if (other.characterData.colorType < this.characterData.colorType)
                {
                    return -1;
                }

                if (owned && !other.owned)
                {
                    return -1;
                }

                return 0;
            case SortMode.COMBAT:
                if (other.characterData.combat > this.characterData.combat && other.owned == owned)
                {
                    return 1;
                }
                else if (other.characterData.combat < this.characterData.combat)
                {
                    return -1;
                }

                if (owned && !other.owned)
                {
                    return -1;
                }

                return 0;
            case SortMode.INTEL:
                if (other.characterData.intel > this.characterData.intel && other.owned == owned)
                {
                    return 1;
                }
                else if (other.characterData.intel < this.characterData.intel)
                {
                    return -1;
                }

                if (owned && !other.owned)
                {
                    return -1;
                }

                return 0;
            case SortMode.SUPPORT:
                if (other.characterData.support > this.characterData.support && other.owned == owned)
                {
                    return 1;
                }
                else if (other.characterData.support < this.characterData.support)
                {
                    return -1;
                }

                if (owned && !other.owned)
                {
                    return -1;
                }

                return 0;
            case SortMode.MEDIC:
                if (other.characterData.medic > this.characterData.medic && other.owned == owned)
                {
                    return 1;
                }
                else if (other.characterData.medic < this.characterData.medic)
                {
                    return -1;
                }

                if (owned && !other.owned)
                {
                    return -1;
                }

                return 0;
            case SortMode.QUANTITY:
                // Quantity sorts by copies held alone, descending, and ownership only breaks ties.
                if (other.characterData.quantity > this.characterData.quantity)
                {
                    return 1;
                }
                else if (other.characterData.quantity < this.characterData.quantity)
                {
                    return -1;
                }

                if (owned && !other.owned)
                {
                    return -1;
                }

                return 0;

            case SortMode.RARITY:
                // Rarity is the one ascending order, so lower rarity comes first; ties return 0
                // even when ownership differs.
                if (other.characterData.rarity > this.characterData.rarity)
                {
                    return -1;
                }
                else if (other.characterData.rarity < this.characterData.rarity)
                {
                    return 1;
                }

                return 0;

            default:
                return 0;
        }
    }

    public void ToggleDisplayBasedOnSort()
    {
        bool isNormal = true;
        // The four skill sorts swap the level UI for the expedition stat labels; every other mode
        // shows the level UI.
        if (HeroPanelManager.Instance.sortMode == SortMode.COMBAT ||
            HeroPanelManager.Instance.sortMode == SortMode.INTEL ||
            HeroPanelManager.Instance.sortMode == SortMode.SUPPORT ||
            HeroPanelManager.Instance.sortMode == SortMode.MEDIC)
        {
            isNormal = false;
        }

        expeditionStats.SetActive(!isNormal);
        levelUpArrowPanel.SetActive(isNormal);
        levelLabel.gameObject.SetActive(isNormal);
        levelProgressBar.SetActive(isNormal);
        // Refreshes the dim after the layout change.
        SetDim();
    }

    void SetDim()
    {
        // Acts only in the "Menu" scene, and in all other cases leaves the overlay as it was.
        if (SceneManager.GetActiveScene().name == "Menu")
        {
            // Examine mode always clears the dim.
            if (HeroPanelManager.Instance.interactMode == InteractMode.EXAMINE)
            {
                if (dim)
                {
                    dim.SetActive(false);
                }
            }
            else if (HeroPanelManager.Instance.interactMode == InteractMode.ASSIGN_MISSION)
            {
                // In mission-assignment mode, heroes on a team or a mission are dimmed; free
                // heroes keep their current overlay.
                if (heroStatus != HeroStatus.FREE)
                {
                    if (dim)
                    {
                        dim.SetActive(true);
                    }
                }
            }
        }
    }

    public void CheckBonus()
    {
        // Shows the bonus overlay only when the hero has an event bonus.
        if (characterData.hasEventBonus)
        {
            if (bonusEffect)
            {
                bonusEffect.gameObject.SetActive(true);
            }
        }
        else
        {
            if (bonusEffect)
            {
                bonusEffect.gameObject.SetActive(false);
            }
        }
    }

    public void HideBonus()
    {
        if (bonusEffect)
        {
            bonusEffect.gameObject.SetActive(false);
        }
    }

    public void Interact()
    {
        // Modes without a case fall back to examining the card.
        switch (HeroPanelManager.Instance.interactMode)
        {
            case InteractMode.EXAMINE:
                ExamineCard();
                break;
            case InteractMode.ASSIGN_MISSION:
                AssignMission();
                break;
            case InteractMode.REMOVE:
                RemoveCard();
                break;
            default:
                ExamineCard();
                break;
        }
    }

    void RemoveCard()
    {
        // Placeholder slots can't be removed.
        if (characterData.name.Contains("EMPTYSLOT"))
        {
            return;
        }

        // Clicks are ignored while a dialog is active.
        if (DialogMenu.Instance.dialogState != DialogState.Active)
        {
            PartyData activeParty = PartyDataManager.Instance.GetActivePartyData();
            int emptySlotCount = 0;
            // Counts party slots whose name contains "EMPTYSLOT"; entries cleared to an empty
            // string below don't match this test.
            for (int i = 0; i < activeParty.party0.Count; i++)
            {
                if (activeParty.party0[i].Contains("EMPTYSLOT"))
                {
                    emptySlotCount += 1;
                }
            }
            Debug.Log("EmptySlot: " + emptySlotCount);
            //If there are only two slots open, prompt to warn them they need one hero
            if (emptySlotCount == 2)
            {
                GenericPromptData data = new GenericPromptData(PromptsDB.Instance.GetRow(PromptsDB.rowIds.UhOh).GetStringDataByIndex(GameManager.language), PromptsDB.Instance.GetRow(PromptsDB.rowIds.OneHeroRequired).GetStringDataByIndex(GameManager.language), null, null, PopUpColor.RED, ButtonOption.SINGLE);
                GenericPromptManager.Instance.ShowGenericPromptMenu(data);
            }
            else
            {
                // Clears each slot holding this hero's name to an empty string and saves the party
                // after every match. It then refreshes both the team and collection panels.
                for (int i = 0; i < activeParty.party0.Count; i++)
                {
                    if (activeParty.party0[i] == characterData.name)
                    {
                        activeParty.party0[i] = string.Empty;
                        PartyDataManager.Instance.SaveNewParty(activeParty);
                        Debug.Log("Removed Card");
                    }
                }
                HeroPanelManager.Instance.RefreshTeam(RefreshMode.ALL);
                HeroPanelManager.Instance.RefreshCollection(RefreshMode.ALL);
            }
            // The drop sound plays whether the removal happened or the warning was shown.
            AudioManager.Instance.Play("event:/UI/DropCard", 0f);
        }
    }

    public void ExamineCard()
    {
        // Placeholders 0 to 2 and unnamed cards play an error sound and open nothing.
        if (characterData.name == "EMPTYSLOT0" || characterData.name == "EMPTYSLOT1" || characterData.name == "EMPTYSLOT2" || characterData.name == string.Empty)
        {
            AudioManager.Instance.Play("event:/UI/Error", 0f);
            return;
        }
        // The stats view opens for owned heroes, and for unowned heroes when no dialog is active;
        // otherwise the card attempts an unlock.
        if (owned || DialogMenu.Instance.dialogState != DialogState.Active)
        {
            PlayerAction action = PlayerAction.None;
            // The return action depends on the scene and, in the menu, on the panel mode. An
            // unknown case logs an error but still opens the stats view with PlayerAction.None.
            switch (SceneManager.GetActiveScene().name)
            {
                case "Menu":
                    switch (HeroPanelManager.Instance.panelMode)
                    {
                        case HeroPanelMode.NORMAL:
                            action = PlayerAction.OnViewPartyMenu;
                            break;
                        case HeroPanelMode.COMBAT_SETUP:
                            action = PlayerAction.OnViewCombatSetup;
                            break;
                        case HeroPanelMode.EVENT_COMBAT_SETUP:
                            action = PlayerAction.OnViewEventCombatSetup;
                            break;
                        default:
                            Debug.LogError("Condition not found");
                            break;
                    }
                    break;
                case "Game":
                    action = PlayerAction.OnResumeCombatFromPause;
                    break;
                default:
                    Debug.LogError("You can't view hero stats in this scene");
                    break;
            }
            HeroStatsManager.Instance.RenderInfo(this, HeroStatTab.Profile, action);
            menuButton.ShowMenu("HeroStatsMenu");
        }
        else
        {
            TryUnlock();
        }
    }

    void AssignMission()
    {
        MissionDetailsManager.Instance.AssignHero(this);
    }

    public void TryUnlock()
    {
        // Reads the fill that SetCardDisplay last set, so the card needs a display refresh before
        // this check reflects new quantities.
        if (!owned && levelProgressFill.fillAmount >= 1f)
        {
            GenericPromptData data = new GenericPromptData(PromptsDB.Instance.GetRow(PromptsDB.rowIds.Awesome).GetStringDataByIndex(GameManager.language).ToUpper(), PromptsDB.Instance.GetRow(PromptsDB.rowIds.HeroUnlocked).GetStringDataByIndex(GameManager.language), characterData.displayName.ToUpper(), PopUpColor.TEAL, cardImage.sprite);
            GenericPromptManager.Instance.ShowGenericPromptMenu(data);
            // The hero's name must match a CharacterNameDB.rowIds member exactly, or Enum.Parse
            // throws before the sound and refresh run.
            CharacterDataManager.Instance.UnlockHero((CharacterNameDB.rowIds)System.Enum.Parse(typeof(CharacterNameDB.rowIds), this.characterData.name));
            AudioManager.Instance.Play("event:/Stingers/Victory", 0f);
            HeroPanelManager.Instance.RefreshCollection(RefreshMode.ALL);
        }
        else
        {
            string text = PromptsDB.Instance.GetRow(PromptsDB.rowIds.CollectCard).GetStringDataByIndex(GameManager.language);
            // Turns literal backslash-n sequences in the localized text into real line breaks.
            text = text.Replace("\\n", System.Environment.NewLine);
            GenericPromptData data = new GenericPromptData(UIDB.Instance.GetRow(UIDB.rowIds.Locked).GetStringDataByIndex(GameManager.language).ToUpper(), text, characterData.displayName, PopUpColor.VIOLET, cardImage.sprite);
            GenericPromptManager.Instance.ShowGenericPromptMenu(data);
            AudioManager.Instance.Play("event:/UI/Error", 0f);
        }
    }
}
