/*
 * Builds one reward card from a Reward, reveals it, and then slides it into a slot.
 * InitializeRewardCard must run first: it stores the reward that every later step reads and
 * switches on only the card face, labels and level bar for that reward's type. ShowCard plays the
 * reveal animation, and for heroes it also starts a coroutine that fills a progress bar toward the
 * next unlock or level. MoveCard then eases the card toward a slot transform, shrinks it and fades
 * its glow. Both coroutines read RewardManager.Instance.rewardSpeed every time they step, so
 * switching to SpeedUp shortens animations that are already running.
 */
using System.Collections;
using Google2u;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.U2D;

public class RewardCard : MonoBehaviour
{
    [Header("References")]
    public SpriteAtlas rewardPageAtlas;
    public Animator anim;
    public Tweener tweener;
    public GameObject newLabel;
    public Image backGlow;
    /// <summary>
    /// The glow's colour from the prefab. It is stored in Awake and restored on every
    /// InitializeRewardCard, because MoveCardRoutine fades the glow away.
    /// </summary>
    Color backGlowColor;
    /// <summary>
    /// The same colour with alpha 0, so fading the glow changes only its transparency and not its
    /// tint.
    /// </summary>
    Color backGlowHiddenColor;
    public GameObject hexCoinCard;
    public GameObject hexCrystalCard;
    public GameObject expCard;
    public GameObject heroCard;
    public GameObject lootCard;
    public GameObject techCard;
    public GameObject staminaCard;
    public GameObject maxStaminaCard;
    public GameObject missionCard;
    public Image heroImage;
    public Image lootImage;
    public Image techImage;
    public GameObject lifeTechBG;
    public GameObject boomTechBG;
    public GameObject shieldTechBG;
    public Text rewardNameLabel;
    public GameObject[] rarityTags;
    public Text rarityLabel;
    public GameObject levelBar;
    public Image levelBarFill;
    public Text levelBarLabel;
    public Image levelUpBarImage;
    public GameObject levelUpArrowFlash;
    public GameObject levelUpBarFlash;
    public Text quantityLabel;
    public Text hexCoinQuantityLabel;
    public Text hexCrystalQuantityLabel;
    public Text expQuantityLabel;
    public Text staminaQuantityLabel;
    public Text maxStaminaQuantityLabel;

    Reward reward;
    Transform target;

    /// <summary>
    /// Reads the stored reward, so it is valid only after InitializeRewardCard has run.
    /// </summary>
    public RewardType rewardType { get { return reward.rewardType; } }

    void Awake()
    {
        backGlowColor = backGlow.color;
        backGlowHiddenColor = backGlow.color;
        backGlowHiddenColor.a = 0;
    }

    /// <summary>
    /// Hides every face, label and tech background before enabling the ones for the new type.
    /// Pooled cards are reused between batches, so without this reset a face from the previous
    /// reward would stay visible. It leaves the card object itself inactive; ShowCard makes it
    /// visible.
    /// </summary>
    public void InitializeRewardCard(Reward _reward)
    {
        reward = _reward;
        hexCoinCard.SetActive(false);
        hexCrystalCard.SetActive(false);
        expCard.SetActive(false);
        heroCard.SetActive(false);
        lootCard.SetActive(false);
        techCard.SetActive(false);
        levelBar.SetActive(false);
        lifeTechBG.SetActive(false);
        shieldTechBG.SetActive(false);
        boomTechBG.SetActive(false);
        staminaCard.SetActive(false);
        maxStaminaCard.SetActive(false);
        missionCard.SetActive(false);
        quantityLabel.gameObject.SetActive(false);
        hexCoinQuantityLabel.gameObject.SetActive(false);
        hexCrystalQuantityLabel.gameObject.SetActive(false);
        expQuantityLabel.gameObject.SetActive(false);
        staminaQuantityLabel.gameObject.SetActive(false);
        maxStaminaQuantityLabel.gameObject.SetActive(false);
        levelUpArrowFlash.SetActive(false);
        levelUpBarFlash.SetActive(false);
        // The bar starts empty, so the hero fill animation always grows from zero.
        levelBarFill.fillAmount = 0f;

        switch (reward.rewardType)
        {
            case RewardType.COIN:
                hexCoinCard.SetActive(true);
                hexCoinQuantityLabel.gameObject.SetActive(true);
                rewardNameLabel.text = UIDB.Instance.GetRow(UIDB.rowIds.HexCoins).GetStringDataByIndex(GameManager.language).ToUpper();
                // Coins show the bare number rounded up, with no "x" prefix: a quantity of 150
                // shows "150", while crystals of 10 show "x10".
                hexCoinQuantityLabel.text = string.Format("{0}", Mathf.CeilToInt(reward.quantity));
                break;

            case RewardType.CRYSTAL:
                hexCrystalCard.SetActive(true);
                hexCrystalQuantityLabel.gameObject.SetActive(true);
                hexCrystalQuantityLabel.text = string.Format("x{0}", reward.quantity);
                rewardNameLabel.text = UIDB.Instance.GetRow(UIDB.rowIds.HexCrystals).GetStringDataByIndex(GameManager.language).ToUpper();
                break;

            case RewardType.EXP:
                expCard.SetActive(true);
                expQuantityLabel.gameObject.SetActive(true);
                expQuantityLabel.text = reward.quantity.ToString();
                rewardNameLabel.text = UIDB.Instance.GetRow(UIDB.rowIds.EXP).GetStringDataByIndex(GameManager.language).ToUpper();
                break;

            case RewardType.STAMINA:
                staminaCard.SetActive(true);
                staminaQuantityLabel.gameObject.SetActive(true);
                staminaQuantityLabel.text = string.Format("x{0}", reward.quantity);
                rewardNameLabel.text = UIDB.Instance.GetRow(UIDB.rowIds.Energy).GetStringDataByIndex(GameManager.language).ToUpper();
                break;

            case RewardType.MAX_STAMINA:
                maxStaminaCard.SetActive(true);
                maxStaminaQuantityLabel.gameObject.SetActive(true);
                // Always "+1", which matches SaveRewardDatas adding exactly one to max stamina
                // whatever the quantity.
                maxStaminaQuantityLabel.text = "+1";
                rewardNameLabel.text = UIDB.Instance.GetRow(UIDB.rowIds.MaxEnergy).GetStringDataByIndex(GameManager.language).ToUpper();
                break;

            case RewardType.HERO:
                heroCard.SetActive(true);
                quantityLabel.gameObject.SetActive(true);
                levelBar.SetActive(true);

                quantityLabel.text = string.Format("x{0}", reward.quantity);
                rewardNameLabel.text = CharacterNameDB.Instance.GetRow(reward.heroName).GetStringDataByIndex(GameManager.language).ToUpper();
                heroImage.sprite = CharacterDataUtility.Instance.GetCard(reward.heroName);

                // The rarity index picks both the tag shown and the label text. rarityTags must be
                // ordered like the Rarity values, so that index 2 is the EPIC tag when
                // (int)Rarity.EPIC is 2.
                int rarityIndex = CharacterDataUtility.Instance.GetCharacterRarity(reward.heroName.ToString());
                for (int i = 0; i < rarityTags.Length; i++)
                {
                    if (i == rarityIndex)
                    {
                        rarityTags[i].SetActive(true);
                    }
                    else
                    {
                        rarityTags[i].SetActive(false);
                    }
                }

                // An index that matches no case leaves rarityLabel with the text from the previous
                // reward.
                switch (rarityIndex)
                {
                    case ((int)Rarity.COMMON):
                        rarityLabel.text = UIDB.Instance.GetRow(UIDB.rowIds.Common).GetStringDataByIndex(GameManager.language).ToUpper();
                        break;

                    case ((int)Rarity.RARE):
                        rarityLabel.text = UIDB.Instance.GetRow(UIDB.rowIds.Rare).GetStringDataByIndex(GameManager.language).ToUpper();
                        break;

                    case ((int)Rarity.EPIC):
                        rarityLabel.text = UIDB.Instance.GetRow(UIDB.rowIds.Epic).GetStringDataByIndex(GameManager.language).ToUpper();
                        break;

                    case ((int)Rarity.LEGENDARY):
                        rarityLabel.text = UIDB.Instance.GetRow(UIDB.rowIds.Legendary).GetStringDataByIndex(GameManager.language).ToUpper();
                        break;
                }
                break;

            case RewardType.LOOT:
                lootCard.SetActive(true);
                quantityLabel.gameObject.SetActive(true);
                quantityLabel.text = string.Format("x{0}", reward.quantity);
                rewardNameLabel.text = LootDB.Instance.GetRow(LootDataUtility.Instance.GetLootName(reward.loot)).GetStringDataByIndex(GameManager.language).ToUpper();
                lootImage.sprite = LootDataUtility.Instance.GetIcon(reward.loot);
                break;

            case RewardType.TECH:
                techCard.SetActive(true);

                // Only one background is enabled. PLASMA tech uses the shield background, and any
                // other tech type shows none.
                switch (_reward.techType)
                {
                    case TechType.LIFE:
                        lifeTechBG.SetActive(true);
                        break;

                    case TechType.BOOM:
                        boomTechBG.SetActive(true);
                        break;

                    case TechType.PLASMA:
                        shieldTechBG.SetActive(true);
                        break;
                }

                rewardNameLabel.text = TechDataManager.Instance.GetDisplayName(_reward.techTierIndex, _reward.techType).ToUpper();
                techImage.sprite = TechDataManager.Instance.GetIcon(_reward.techTierIndex, _reward.techType);
                break;

            case RewardType.MISSION:
                missionCard.SetActive(true);
                // Unlike the other names, the mission label is not upper-cased.
                rewardNameLabel.text = UIDB.Instance.GetRow(UIDB.rowIds.NewMission).GetStringDataByIndex(GameManager.language);
                break;

            default:
                Debug.LogError("No Reward Type Specified");
                break;
        }

        // The new badge follows reward.isNew as it was when this card was initialised.
        newLabel.SetActive(reward.isNew);
        backGlow.color = backGlowColor;
        backGlow.gameObject.SetActive(true);
    }

    /// <summary>
    /// Enables the card and plays its reveal. Only hero rewards get the level bar fill, because the
    /// bar is hidden for every other type.
    /// </summary>
    public void ShowCard()
    {
        gameObject.SetActive(true);
        anim.Play("RevealCard");

        if (reward.rewardType == RewardType.HERO)
        {
            StartCoroutine("FillLevelBarRoutine");
        }
    }

    /// <summary>
    /// Computes how far the hero is toward its next milestone, then animates the bar to that point.
    /// An owned hero measures its card count against the cost of level charLevel + 1; a locked hero
    /// measures against its unlock cost. For example, 3 cards toward a cost of 10 gives a fill of
    /// 0.3 and the label "3/10". Maxed heroes always show a full bar and the Maxed text.
    /// </summary>
    IEnumerator FillLevelBarRoutine()
    {
        var reqName = reward.heroName.ToString();
        bool owned = CharacterDataManager.Instance.IsUnlocked(reqName);

        levelBarFill.fillAmount = 0;
        int charLevel = CharacterDataManager.Instance.GetCharacterLevel(reqName);
        int curQuantity = CharacterDataManager.Instance.GetCharacterQuantity(reqName);
        int requiredQuantity = 0;

        if (owned)
        {
            requiredQuantity = CharacterDataUtility.Instance.GetCardQuantityToLevel(charLevel + 1);
        }
        else
        {
            requiredQuantity = CharacterDataUtility.Instance.GetCardQuantityToUnlock(reqName);
        }

        // Clamp01 caps the fill at 1 once the player holds more cards than required.
        float fillValue = Mathf.Clamp01((float)curQuantity / requiredQuantity);

        if (CharacterDataUtility.Instance.isMaxedProgress(reqName))
        {
            fillValue = 1;
            levelBarLabel.text = UIDB.Instance.GetRow(UIDB.rowIds.Maxed).GetStringDataByIndex(GameManager.language).ToUpper();
            levelUpBarImage.sprite = rewardPageAtlas.GetSprite("UnlockBar");
        }
        else
        {
            levelBarLabel.text = string.Format("{0}/{1}", curQuantity, requiredQuantity);
            // A locked hero shows the unlock bar sprite, and an owned hero shows the level bar
            // sprite.
            levelUpBarImage.sprite = owned ? rewardPageAtlas.GetSprite("LevelBar") : rewardPageAtlas.GetSprite("UnlockBar");
        }

        // A short pause before filling lets the reveal animation start first: 0.1 s at normal
        // speed and 0.03 s when sped up.
        float time = 0;

        if (RewardManager.Instance.rewardSpeed == RewardManager.RewardSpeed.Normal)
        {
            yield return new WaitForSeconds(0.1f);
        }
        else
        {
            yield return new WaitForSeconds(0.03f);
        }

        while (true)
        {
            // time grows by four per second, so the fill settles in about a quarter of a second.
            // Each frame lerps from the current fill, which eases the bar in. Once time reaches 1,
            // Lerp returns fillValue exactly.
            time += RealTime.deltaTime * 4;
            levelBarFill.fillAmount = Mathf.Lerp(levelBarFill.fillAmount, fillValue, time);
            yield return null;

            // The check comes after the yield, so the frame that reaches time 1 has already drawn
            // the final fill.
            if (time >= 1)
            {
                // A full bar means the hero can be upgraded. The bar flash shows in every such
                // case, and the arrow flash shows only for owned heroes, which level up rather
                // than unlock.
                if (levelBarFill.fillAmount >= 1)
                {
                    if (owned)
                    {
                        levelUpArrowFlash.SetActive(true);
                    }

                    levelUpBarFlash.SetActive(true);
                }

                // Stopping the routine by name ends the while(true) loop. This works because the
                // routine was started by the same string name.
                StopCoroutine("FillLevelBarRoutine");
            }
        }
    }

    /// <summary>
    /// The target is kept in a field because the routine is started by name and so takes no
    /// arguments.
    /// </summary>
    public void MoveCard(Transform _target)
    {
        target = _target;
        StartCoroutine("MoveCardRoutine");
    }

    /// <summary>
    /// Eases the card to the target at half scale while fading the glow. time is clamped to 0..1
    /// and grows by 5 per second at normal speed or 10 when sped up, so the move finishes in about
    /// 0.2 s or 0.1 s. The scale uses time * 1.2, so it reaches half size slightly before the card
    /// arrives.
    /// </summary>
    IEnumerator MoveCardRoutine()
    {
        float time = 0;
        Vector3 targetSize = Vector3.one * 0.5f;

        while (true)
        {
            time = RewardManager.Instance.rewardSpeed == RewardManager.RewardSpeed.Normal ? Mathf.Clamp(time + Time.deltaTime * 5, 0, 1) : Mathf.Clamp(time + Time.deltaTime * 10, 0, 1);
            transform.position = Vector3.Lerp(transform.position, target.position, time);
            transform.localScale = Vector3.Lerp(transform.localScale, targetSize, time * 1.2f);
            backGlow.color = Color.Lerp(backGlow.color, backGlowHiddenColor, time);

            // Clamp returns exactly 1, so this equality test is reliable. The card then snaps to
            // the exact target and scale, and stopping every coroutine on the card also ends a
            // level bar fill that is still running.
            if (time == 1)
            {
                anim.Play("Idle");
                tweener.StopTween();
                transform.position = target.position;
                transform.localScale = targetSize;
                StopAllCoroutines();
            }
            yield return null;
        }
    }
}
