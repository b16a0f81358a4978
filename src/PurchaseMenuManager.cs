/*
 * Drives a shop purchase dialog as one scene-wide instance. A caller passes an offer and a
 * callback to InitializePurchaseMenu, which stores them, works out how many items remain and
 * renders the view. Rendering hides every element, shows the ones for the offer type, sets the
 * currency icon and cost text, and resets the quantity to one. The add and subtract buttons go
 * through AdjustBulkCounter, which recomputes finalCost, the cost text and, for heroes, the card
 * progress bar. Purchase checks finalCost against the balance of the offer's currency, then locks
 * input and hands quantity, cost and an amount to the callback before hiding the menu. The offer,
 * quantity and cost live in shared fields, so InitializePurchaseMenu must run before any other
 * public method.
 */
using UnityEngine;
using System.Collections.Generic;
using Google2u;
using UnityEngine.UI;
using System;
using UnityEngine.U2D;

public class PurchaseMenuManager : MonoBehaviour
{
    //--------------------------------
    // Variables
    //--------------------------------
    private Purchasable p;
    /// <summary>
    /// Items the player can still buy from this offer, set once per opening as totalItems minus
    /// itemsPurchased; it is the upper bound for purchaseQuantity.
    /// </summary>
    private int itemsLeft;
    /// <summary>
    /// Number of items the player has chosen to buy, kept between 1 and itemsLeft by
    /// AdjustBulkCounter and reset to 1 on every opening, before the render.
    /// </summary>
    private int purchaseQuantity = 1;
    /// <summary>
    /// Cost text for loot-priced offers as owned amount over cost, e.g. "30/50".
    /// </summary>
    private string lootCostFormat = "{0}/{1}";
    /// <summary>
    /// Same layout with the owned amount in red rich text, used when the owned amount is below the
    /// cost.
    /// </summary>
    private string insufficientLootCostFormat = "<color=red>{0}</color>/{1}";

    [Header("Asset")]
    [SerializeField] private SpriteAtlas heroCardAtlas;

    [SerializeField] private SpriteAtlas lootAtlas;

    [SerializeField] private SpriteAtlas shopAtlas;

    [SerializeField] private Sprite hexCoinSprite;

    [SerializeField] private Sprite hexCrystalSprite;

    [Header("UI Elements")]
    [SerializeField] private Image heroCardImage;
    [SerializeField] private Text heroCardLeftLabel;
    [SerializeField] private GameObject levelBar;
    [SerializeField] private Image levelBarFill;
    [SerializeField] private Image bar;
    [SerializeField] private GameObject barFlash;
    [SerializeField] private GameObject levelUpArrow;
    [SerializeField] private Text heroCardCount;
    [SerializeField] private List<GameObject> chests;
    [SerializeField] private List<GameObject> coinOptions;
    [SerializeField] private List<GameObject> crystalOptions;
    [SerializeField] private Image lootImage;
    [SerializeField] private Text lootLeftLabel;
    [SerializeField] private GameObject bulkCounter;
    [SerializeField] private Button bulkCounterSubtractButton;
    [SerializeField] private Button bulkCounterAddButton;
    [SerializeField] private Text bulkCounterLabel;
    [SerializeField] private Text descriptionLabel;
    [SerializeField] private Text costLabel;
    [SerializeField] private Image currencyIcon;
    [SerializeField] private GameObject navigationGroup;
    [SerializeField] private GameObject background;
    [SerializeField] private GameObject inputLock;

    [SerializeField] private Tweener heroCardTweener;
    [SerializeField] private Tweener levelBarTweener;
    [SerializeField] private Tweener lootCountTweener;
    [SerializeField] private Tweener bulkCounterTweener;
    [SerializeField] private Tweener cardGlowTweener;
    [SerializeField] private Tweener levelBarGlowTweener;

    /// <summary>
    /// Cost of the current selection in the offer's currency; Purchase compares it with the balance
    /// and passes it to the callback.
    /// </summary>
    private int finalCost;
    /// <summary>
    /// Receives quantity, cost and an extra amount when a purchase goes through; it may be null, in
    /// which case the menu still closes.
    /// </summary>
    private PurchaseDelegate PurchaseCallback;

    private static PurchaseMenuManager _instance;
    //--------------------------------
    // Accessors
    //--------------------------------
    public static PurchaseMenuManager Instance
	{
		get
		{  
            return _instance;
		}
	}
    //--------------------------------
    // Init
    //--------------------------------
    private void Awake()
    {
        // Keeps the first instance that wakes up as the shared one.
        if (_instance == null)
        {
            _instance = this;
        }
        // Any later instance removes its whole GameObject, so only one purchase menu serves the
        // Instance accessor.
        if (_instance != this)
        {
            Destroy(gameObject);
        }
    }

    public void InitializePurchaseMenu(Purchasable _purchasable, PurchaseDelegate _purchaseCallback)
    {
        p = _purchasable;
        PurchaseCallback = _purchaseCallback;
        // Example: totalItems 10 with 3 already purchased gives itemsLeft 7.
        itemsLeft = p.totalItems - p.itemsPurchased;
        // Each opening starts at a quantity of one regardless of the previous offer.
        purchaseQuantity = 1;
        descriptionLabel.gameObject.SetActive(true);
        // Rendering reads p, itemsLeft and purchaseQuantity, so all three must be set first.
        RenderPurchaseMenu();
    }
    private void RenderPurchaseMenu()
    {
        PlayerActionTracker.Instance.ReportAction(PlayerAction.OnInspectPurchasable, p.purchaseType.ToString(), "option" + p.inAppItemIndex.ToString(), p.rarity.ToString());
        // Clears the lock that Purchase sets, so a reopened menu takes input again.
        inputLock.SetActive(false);
        // Starts from a blank view, so only the elements for the current offer type stay visible.
        HideAllElements();
        navigationGroup.SetActive(true);

        switch (p.purchaseType)
        {
            case PurchaseType.Hero:
                heroCardImage.gameObject.SetActive(true);
                heroCardImage.sprite = heroCardAtlas.GetSprite(p.heroName);
                levelBar.SetActive(true);
                heroCardLeftLabel.text = string.Format(UIDB.Instance.GetRow(UIDB.rowIds.ItemsLeft).GetStringDataByIndex(GameManager.language), itemsLeft); 
                descriptionLabel.text = UIDB.Instance.GetRow(UIDB.rowIds.BuyCardsTo).GetStringDataByIndex(GameManager.language);
                descriptionLabel.gameObject.SetActive(true);
                // Sets the bar sprite, flash and arrow; when progress is not maxed, the Nudge
                // calls below overwrite the count text and fill to show owned cards plus the one
                // about to be bought.
                SetLevelProgress();
                bulkCounter.SetActive(true);
                if (!CharacterDataUtility.Instance.isMaxedProgress(p.heroName))
                {
                    if (CharacterDataManager.Instance.IsUnlocked(p.heroName))
                    {
                        // An unlocked hero measures progress toward the next level; a locked one
                        // measures it toward the unlock threshold.
                        NudgeLevelProgress(CharacterDataManager.Instance.GetCharacterQuantity(p.heroName) + 1, CharacterDataUtility.Instance.GetCardQuantityToLevel(CharacterDataManager.Instance.GetCharacterLevel(p.heroName) + 1));
                    }
                    else
                    {
                        NudgeLevelProgress(CharacterDataManager.Instance.GetCharacterQuantity(p.heroName) + 1, CharacterDataUtility.Instance.GetCardQuantityToUnlock(p.heroName));
                    }
                }
                break;
            case PurchaseType.Loot:
                lootImage.gameObject.SetActive(true);
                lootImage.sprite = lootAtlas.GetSprite(p.loot.ToString());
                lootLeftLabel.text = string.Format(UIDB.Instance.GetRow(UIDB.rowIds.ItemsLeft).GetStringDataByIndex(GameManager.language), itemsLeft);
                bulkCounter.SetActive(true);
                break;
            case PurchaseType.Chest:
                // The chest objects are indexed by the rarity's enum value, so the list order must
                // match that enum.
                chests[(int)p.rarity].SetActive(true);
                descriptionLabel.text = "\n\n" + p.contentLabel.text; descriptionLabel.gameObject.SetActive(true);
                break;
            case PurchaseType.Coin:
                // Coin and crystal option lists are indexed by the offer's inAppItemIndex and must
                // hold at least that many entries.
                coinOptions[p.inAppItemIndex].SetActive(true);
                descriptionLabel.text = p.contentLabel.text; descriptionLabel.gameObject.SetActive(true);
                break;
            case PurchaseType.Crystal:
                crystalOptions[p.inAppItemIndex].SetActive(true);
                descriptionLabel.text = p.contentLabel.text; descriptionLabel.gameObject.SetActive(true);
                break;
        }
        currencyIcon.gameObject.SetActive(true);
         switch (p.currency)
         {
             case Currency.HEXCOIN:
                 currencyIcon.sprite = hexCoinSprite;
                 break;
             case Currency.HEXCRYSTAL:
                 currencyIcon.sprite = hexCrystalSprite;
                 break;
             case Currency.LOOT:
                 currencyIcon.sprite = lootAtlas.GetSprite(p.lootCurrency.ToString());
                 break;
             case Currency.CASH:
                 // Cash offers show a plain price with no currency icon.
                 currencyIcon.gameObject.SetActive(false);
                 break;
         }
         // Crystal offers flagged initializeOnStart show a dollar price from IAPCost instead of an
         // in-game cost.
         if (p.purchaseType == PurchaseType.Crystal && p.initializeOnStart)
         {
             string currencyIDLabel = "$";
             costLabel.text = string.Format("{0}{1}", currencyIDLabel, p.IAPCost);
         }
         else
         {
             // The first item's price; AdjustBulkCounter recomputes it once the quantity changes.
             finalCost = GetNormalizedCostOfSingleItem();
             costLabel.text = finalCost.ToString();
             if (p.currency == Currency.LOOT)
             {
                 // Example: owning 30 of a loot currency against a cost of 50 gives
                 // "<color=red>30</color>/50", while owning 60 gives "60/50".
                 if (LootDataManager.Instance.GetLootQuantity(p.lootCurrency) >= finalCost)
                 {
                     costLabel.text = string.Format(lootCostFormat, LootDataManager.Instance.GetLootQuantity(p.lootCurrency), finalCost.ToString());
                 } else
                 {
                     costLabel.text = string.Format(insufficientLootCostFormat, LootDataManager.Instance.GetLootQuantity(p.lootCurrency), finalCost.ToString());
                 }
             }
         }

             // Loot offers can bundle several units per item, so the label shows quantity times
             // lootQuantity; a lootQuantity of 0 is clamped to 1, e.g. quantity 1 with
             // lootQuantity 5 shows "x5" and with 0 shows "x1".
             bulkCounterLabel.text = string.Format("x{0}", (purchaseQuantity*Mathf.Clamp(p.lootQuantity,1,int.MaxValue)));
             // Quantity is 1 here, so it cannot go lower.
             bulkCounterSubtractButton.interactable = false;
             // The add button is live only when more than one item remains, since one remaining
             // item means the quantity is already at its maximum.
             if (p.totalItems - p.itemsPurchased > 1)
             {
         bulkCounterAddButton.interactable = true;
             }
             else
             {
         bulkCounterAddButton.interactable = false;
             }


         MenuEventManager.Instance.ShowMenu("PurchaseMenu");
    }
    private void HideAllElements()
    {
        heroCardImage.gameObject.SetActive(false);
        levelBar.SetActive(false);
        foreach(GameObject chest in chests)
        {
            chest.SetActive(false);
        }
        foreach (GameObject option in coinOptions)
        {
            option.SetActive(false);
        }
        foreach (GameObject option in crystalOptions)
        {
            option.SetActive(false);
        }
        lootImage.gameObject.SetActive(false);
        bulkCounter.gameObject.SetActive(false);
        descriptionLabel.gameObject.SetActive(false);
    }
    public void AddBulkCounter()
    {
        AdjustBulkCounter(Operation.Addition);
    }
    public void SubtractBulkCounter()
    {
        AdjustBulkCounter(Operation.Subtract);
    }
    private void AdjustBulkCounter(Operation op)
    {
        switch (op)
        {
            case Operation.Addition:
                // Increments only while the new quantity stays within itemsLeft and decrements
                // only while it stays above zero, so the quantity never leaves 1..itemsLeft.
                if(purchaseQuantity + 1 <= itemsLeft)
                {
                    purchaseQuantity = purchaseQuantity + 1;
                }
                break;
            case Operation.Subtract:
                if(purchaseQuantity - 1 > 0)
                {
                    purchaseQuantity = purchaseQuantity -1;
                }
                break;
        }
        bulkCounterLabel.text = string.Format("x{0}", (purchaseQuantity*Mathf.Clamp(p.lootQuantity,1,int.MaxValue)));
        if(purchaseQuantity == 1)
        {
            bulkCounterSubtractButton.interactable = false;
        } else
        {
            bulkCounterSubtractButton.interactable = true;
        }
        // The 99 limit is kept only by disabling the add button, since the increment above checks
        // itemsLeft alone.
        if(purchaseQuantity == itemsLeft || purchaseQuantity == 99)
        {
            bulkCounterAddButton.interactable = false;
        } else
        {
            bulkCounterAddButton.interactable = true;
        }
        // Heroes are priced per item from costList starting at the next unbought slot; e.g.
        // totalItems 10, itemsLeft 7 and quantity 2 give costList[3] + costList[4], so costList
        // must hold at least totalItems entries.
        if(p.purchaseType == PurchaseType.Hero)
        {
            finalCost = 0;
            int startingIndex = p.totalItems - itemsLeft;
            int loopCount = purchaseQuantity;
            for (int i = startingIndex; i < (startingIndex + loopCount); i++)
            {
                finalCost += p.costList[i];
            }
            if (!CharacterDataUtility.Instance.isMaxedProgress(p.heroName))
            {
                if (CharacterDataManager.Instance.IsUnlocked(p.heroName))
                {
                    // Previews progress as if all chosen cards were already owned, e.g. 8 owned
                    // plus 3 chosen against 10 required shows "11/10" with a full bar.
                    NudgeLevelProgress(CharacterDataManager.Instance.GetCharacterQuantity(p.heroName) + loopCount, CharacterDataUtility.Instance.GetCardQuantityToLevel(CharacterDataManager.Instance.GetCharacterLevel(p.heroName) + 1));
                }
                else
                {
                    NudgeLevelProgress(CharacterDataManager.Instance.GetCharacterQuantity(p.heroName) + loopCount, CharacterDataUtility.Instance.GetCardQuantityToUnlock(p.heroName));
                }
            }
        } else
        {
            // Other offer types have one price per item, so the total is that price times the
            // quantity.
            finalCost = GetNormalizedCostOfSingleItem() * purchaseQuantity;
        }
        if (p.currency == Currency.LOOT)
        {
            // Same owned/cost formatting as in RenderPurchaseMenu, refreshed because finalCost
            // changed.
            if(LootDataManager.Instance.GetLootQuantity(p.lootCurrency) >= finalCost)
            {
            costLabel.text = string.Format(lootCostFormat, LootDataManager.Instance.GetLootQuantity(p.lootCurrency),finalCost.ToString());
            } else
            {
                costLabel.text = string.Format(insufficientLootCostFormat, LootDataManager.Instance.GetLootQuantity(p.lootCurrency), finalCost.ToString());
            }
        } else
        {
            costLabel.text = finalCost.ToString();
        }
        AudioManager.Instance.Play("event:/UI/BulkCounter");
        bulkCounterTweener.DoTween();
    }
    public void Purchase()
    {
        // Each currency case returns early on a short balance after showing a localized prompt, so
        // no input lock or callback happens then; cash offers are never checked here.
        Debug.Log(string.Format("Trying to buy {0} {1} with {2} {3}", purchaseQuantity, p.purchaseType, finalCost, p.lootCurrency));

        switch (p.currency)
        {
            case Currency.HEXCOIN:
               if (PlayerDataManager.Instance.GetPlayerGold() < finalCost)
                {
                    AudioManager.Instance.Play("event:/UI/Error");
                    GenericPromptManager.Instance.ShowGenericPromptMenu(new GenericPromptData(PromptsDB.Instance.GetRow(PromptsDB.rowIds.UhOh).GetStringDataByIndex(GameManager.language), PromptsDB.Instance.GetRow(PromptsDB.rowIds.NoCoin).GetStringDataByIndex(GameManager.language), null, "HexCoin", PopUpColor.VIOLET, ButtonOption.SINGLE, null));
                    AudioManager.Instance.Play("event:/UI/Error");
                    return;
                }
                break;
            case Currency.HEXCRYSTAL:
                if (PlayerDataManager.Instance.GetPlayerCrystal() < finalCost)
                {
                    AudioManager.Instance.Play("event:/UI/Error");
                    GenericPromptManager.Instance.ShowGenericPromptMenu(new GenericPromptData(PromptsDB.Instance.GetRow(PromptsDB.rowIds.UhOh).GetStringDataByIndex(GameManager.language), PromptsDB.Instance.GetRow(PromptsDB.rowIds.NoCrystal).GetStringDataByIndex(GameManager.language), null, "HexCrystal", PopUpColor.VIOLET, ButtonOption.SINGLE, null));
                    AudioManager.Instance.Play("event:/UI/Error");
                    return;
                }
                break;
            case Currency.LOOT:
                    if(LootDataManager.Instance.GetLootQuantity(p.lootCurrency) < finalCost)
                {
                    GenericPromptManager.Instance.ShowGenericPromptMenu(new GenericPromptData(PromptsDB.Instance.GetRow(PromptsDB.rowIds.UhOh).GetStringDataByIndex(GameManager.language), PromptsDB.Instance.GetRow(PromptsDB.rowIds.NoLoot).GetStringDataByIndex(GameManager.language), null, null, PopUpColor.VIOLET, ButtonOption.SINGLE, null));
                    AudioManager.Instance.Play("event:/UI/Error");
                    return;
                }
                break;
            case Currency.CASH:
                break;
        }

        // Locks input before dispatching so the player cannot press buy again while the purchase
        // is handled.
        inputLock.SetActive(true);
        AudioManager.Instance.Play("event:/UI/Confirm");
        switch (p.purchaseType)
        {
            case PurchaseType.Hero:
                BuyHero();
                break;
            case PurchaseType.Loot:
                BuyLoot();
                break;
            case PurchaseType.Coin:
                BuyCoin();
                break;
            case PurchaseType.Crystal:
                if(!p.initializeOnStart)
                {
                    BuyCrystal();
                }
                break;
            case PurchaseType.Chest:
                BuyChest();
                break;
        }
    }
    private void BuyHero()
    {
        if(PurchaseCallback != null)
        {
            // Third argument is 0 because hero cards carry no extra currency amount.
            PurchaseCallback(purchaseQuantity, finalCost, 0);
        }
        MenuEventManager.Instance.HideMenu("PurchaseMenu");
    }
    private void BuyChest()
    {
        if (PurchaseCallback != null)
        {
            // Chests are always bought one at a time, whatever the counter shows.
            PurchaseCallback(1, finalCost, 0);
        }
        MenuEventManager.Instance.HideMenu("PurchaseMenu");
    }
    private void BuyCoin()
    {
        if (PurchaseCallback != null)
        {
            // Offers flagged initializeOnStart take their amount from the fixed coin shop table by
            // inAppItemIndex; others grant consumableCount per item, e.g. 100 per item times 3
            // gives 300.
            if (p.initializeOnStart)
            {
                PurchaseCallback(purchaseQuantity, finalCost, GameSettings.coinShopAmount[p.inAppItemIndex]);
            }
            else
            {
                PurchaseCallback(purchaseQuantity, finalCost, p.consumableCount*purchaseQuantity);
            }
        }
        MenuEventManager.Instance.HideMenu("PurchaseMenu");
    }
    private void BuyCrystal()
    {
        if (PurchaseCallback != null)
        {
            // Same rule as BuyCoin, using the crystal shop table.
            if (p.initializeOnStart)
            {
                PurchaseCallback(purchaseQuantity, finalCost, GameSettings.crystalShopAmount[p.inAppItemIndex]);
            }
            else
            {
                PurchaseCallback(purchaseQuantity, finalCost, p.consumableCount*purchaseQuantity);
            }
        }
        MenuEventManager.Instance.HideMenu("PurchaseMenu");
    }
    private void BuyLoot()
    {
        if (PurchaseCallback != null)
        {
            // Passes the total number of loot units, matching the bulk counter label, e.g.
            // quantity 2 with lootQuantity 5 passes 10.
            PurchaseCallback(purchaseQuantity * Mathf.Clamp(p.lootQuantity, 1, int.MaxValue), finalCost, 0);
        }
        MenuEventManager.Instance.HideMenu("PurchaseMenu");
    }
    /// <summary>
    /// Price of the next single item: Infinite and EventLimited offers always use the first entry,
    /// Daily and Promo ones use the entry at itemsPurchased, which equals totalItems minus itemsLeft.
    /// </summary>
    private int GetNormalizedCostOfSingleItem()
    {
        int cost = 0;
        switch (p.purchaseLimit)
        {
            case PurchaseLimit.Infinite:
            case PurchaseLimit.EventLimited:
                cost = p.costList[0];
                break;
            case PurchaseLimit.Daily:
            case PurchaseLimit.Promo:
                int count = p.totalItems - itemsLeft;
                Debug.Log("pcount:" + count + " totalitems:" + p.totalItems + " itemLeft:" + itemsLeft + " purchased:" + p.itemsPurchased);
                cost = p.costList[count];
                break;
        }
        return cost;
    }

    private void SetLevelProgress()
    {
        bool max = CharacterDataUtility.Instance.isMaxedProgress(p.heroName);
        bool isUnlocked = CharacterDataManager.Instance.IsUnlocked(p.heroName);
        int quantity = 0;
        quantity = CharacterDataManager.Instance.GetCharacterQuantity(p.heroName);
        // A float, so quantity / required below is a floating division rather than an integer one.
        float required = 0;

        if (isUnlocked)
        {
            required = CharacterDataUtility.Instance.GetCardQuantityToLevel(CharacterDataManager.Instance.GetCharacterLevel(p.heroName) + 1);
                // Unlocked heroes use the level bar sprite until their progress is maxed, then the
                // unlock bar sprite.
                if (!max)
                {
                    bar.sprite = shopAtlas.GetSprite("LevelBar");
                }
                else
                {
                    bar.sprite = shopAtlas.GetSprite("UnlockBar");
                }
        } else
        {
            required = CharacterDataUtility.Instance.GetCardQuantityToUnlock(p.heroName);
            bar.sprite = shopAtlas.GetSprite("UnlockBar");
        }
            // Counts the chosen quantity as already owned, e.g. 8 owned and quantity 1 against 10
            // required shows "9/10" with fill 0.9.
            quantity = quantity + purchaseQuantity;
            heroCardCount.text = string.Format("{0}/{1}", quantity, required);
            levelBarFill.fillAmount = Mathf.Clamp01(quantity / required);
        // Maxed progress replaces the count with the localized maxed text in upper case and fills
        // the bar.
        if (max)
        {
            heroCardCount.text = UIDB.Instance.GetRow(UIDB.rowIds.Maxed).GetStringDataByIndex(GameManager.language).ToUpper();
            levelBarFill.fillAmount = 1;
        }
        // The flash and arrow appear only when the chosen cards would complete the bar and the
        // hero is not maxed.
        if(levelBarFill.fillAmount >= 1 && max == false)
        {
            barFlash.SetActive(true);
            levelUpArrow.SetActive(true);
        } else
        {
            barFlash.SetActive(false);
            levelUpArrow.SetActive(false);
        }
    }

    /// <summary>
    /// Writes a "total/required" count and matching fill, clamped to 0..1, for a hypothetical card
    /// total.
    /// </summary>
    private void NudgeLevelProgress(int _total, int _required)
    {
        if (CharacterDataManager.Instance.HasCharacter(p.heroName))
        {
            // An owned hero with a zero requirement shows an empty count and a full bar instead of
            // dividing by zero.
            if(_required == 0)
            {
                heroCardCount.text = string.Empty;
                levelBarFill.fillAmount = 1f;
            } else
            {
                heroCardCount.text = string.Format("{0}/{1}", _total, _required);
                levelBarFill.fillAmount = Mathf.Clamp01((float)_total / _required);
            }
        }
        else
        {
            heroCardCount.text = string.Format("{0}/{1}", _total, _required);
            levelBarFill.fillAmount = Mathf.Clamp01((float)_total / _required);
        }
    }
}
