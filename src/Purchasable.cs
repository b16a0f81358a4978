/*
 * Drives one shop tile: it fills labels, images and cost from scene settings or from a
 * PurchasableData record, then completes a purchase by charging currency, recording
 * limited-purchase counts, building rewards and handing them to RewardManager. Setup branches by
 * PurchaseType into a type-specific method, and each of those ends in RefreshCard, which reloads
 * purchase counts and redraws quantity, cost and the hero level bar. TryToBuy opens the purchase
 * menu and passes PurchaseCallback as its continuation, so every in-game-currency purchase ends in
 * that callback. Real-money purchases take a separate chain: the IAP completion stores the
 * product, login is verified, the product is validated, and a delivery prompt is shown. The
 * initializeOnStart flag separates tiles that set themselves up from GameSettings when enabled
 * from tiles fed by InitializeFromData or InitializeDailyCard, and it also picks the "mainShop" or
 * "eventShop" analytics labels.
 */
using System.Collections.Generic;
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.U2D;
using UnityEngine.Purchasing;
using UnityEngine.Advertisements;
using PlayFab.ClientModels;
using PlayFab;
using Google2u;

public class Purchasable : ButtonBehaviour
{    
    /// <summary>
    /// When true, OnEnable runs Initialize and the chest and coin costs and amounts come from
    /// GameSettings. When false, the tile waits for InitializeFromData or InitializeDailyCard, and
    /// purchases are reported under the "eventShop" labels.
    /// </summary>
    public bool initializeOnStart;
    [HideInInspector]
    public string heroName = string.Empty;

    [Header("Data & Assets")]
    [SerializeField]
    public PurchaseType purchaseType;
    public Currency currency;
    [HideInInspector]
    public Loot lootCurrency;
    [HideInInspector]
    public int lootQuantity = 1;
    [HideInInspector]
    [SerializeField]
    public List<int> costList;
    [HideInInspector]
    [SerializeField]
    public string IAPCost;
    [HideInInspector]
    [SerializeField]
    public int itemsPurchased;
    [HideInInspector]
    [SerializeField]
    public int totalItems;
    [SerializeField]
    public PurchaseLimit purchaseLimit;

    [SerializeField]
    protected SpriteAtlas cardsAtlas;
    [SerializeField]
    protected SpriteAtlas lootAtlas;
    [SerializeField]
    protected SpriteAtlas chestsAtlas;
    [SerializeField]
    protected SpriteAtlas iapAtlas;
    [SerializeField]
    protected SpriteAtlas shopAtlas;
    [SerializeField]
    protected Sprite hexCoinSprite;
    [SerializeField]
    protected Sprite hexCrystalSprite;

    [Header("General Elements")]    
    public Rarity rarity;
    [SerializeField]
    protected Text headerLabel;
    [SerializeField]
    protected Image itemImage;
    [SerializeField]
    public Text contentLabel;
    [SerializeField]
    protected Image currencyIcon;
    [SerializeField]
    protected Text costLabel;
    [SerializeField]
    protected Text quantityLabel;
    
    [Header("Hero Elements")]    
    [SerializeField]
    protected GameObject levelBarGroup;
    [SerializeField]
    protected Text levelBarLabel;
    [SerializeField]
    protected Image levelBarFill;
    [SerializeField]
    protected Image levelBar;
    [SerializeField]
    protected GameObject barFlash;
    [SerializeField]
    protected GameObject levelUpArrow;

    [Header("Loot Elements")]    
    [HideInInspector]
    public Loot loot;

    [Header("IAP")]
    public int inAppItemIndex;
    /// <summary>
    /// Amount shown on coin and crystal tiles that are not initialized on start.
    /// </summary>
    public int consumableCount;

    [Header("Event Item Index")]
    [SerializeField]
    int eventItemIndex;

    /// <summary>
    /// Holds the purchased product between OnIAPPurchaseComplete and AccountVerified, because the
    /// login-verification callback receives only a bool.
    /// </summary>
    private Product productToValidate;

    /// <summary>
    /// Copies a data record onto the tile, builds costList and then runs Initialize, so every field
    /// it reads must be set first. Example: pd.totalItems 0 with a Daily limit becomes totalItems 1
    /// and costList [pd.cost]. An Infinite limit replaces totalItems whatever the record says.
    /// </summary>
    public void InitializeFromData(PurchasableData pd, int index)
    {   
        eventItemIndex = index;
        purchaseType = pd.purchaseType;
        heroName = pd.heroName.ToString();        
        loot = pd.loot;
        lootQuantity = pd.lootQuantity;
        rarity = pd.rarity;
        purchaseLimit = pd.purchaseLimit;
        totalItems = pd.totalItems;
        currency = pd.currency;
        lootCurrency = pd.lootCurrency;
        consumableCount = pd.consumableCount;

        // For coin and crystal packs, the record's graphic enum value becomes the index that picks
        // the sprite, the header row and the GameSettings entries.
        if (purchaseType == PurchaseType.Coin)
        {
            inAppItemIndex = (int)pd.hexCoinGraphic;
        }
        if (purchaseType == PurchaseType.Crystal)
        {
            inAppItemIndex = (int)pd.hexCrystalGraphic;
        }
        // Ensures at least one costList entry, so latestItemCost and the costList[0] reads in the
        // coin and crystal setup have an element to read.
        if (totalItems < 1)
        {
            totalItems = 1;
        }
        if (purchaseLimit == PurchaseLimit.Infinite)
        {
            totalItems = 9999999;
        }
        // Every purchase index gets the same cost, so limited tiles built from data never change
        // price as items are bought.
        List<int> nList = new List<int>();
        for (int i = 0; i < totalItems; i++)
        {
            nList.Add(pd.cost);
        }
        costList = nList;
        Initialize();
    }    

    /// <summary>
    /// If GameManager is not ready yet, Initialize is retried once through Invoke after 0.1
    /// seconds; nothing retries after that. The action subscription is added on every enable and
    /// removed in OnDisable, so re-enabling does not subscribe twice.
    /// </summary>
    private void OnEnable()
    {
        if(initializeOnStart)
        {
            if(GameManager.Instance)
            {
                Initialize();
            }
            else
            {
                Invoke("Initialize", 0.1f);
            }
        }
        
        PlayerActionTracker.OnPlayerAction += HandlePlayerAction;
    }

    private void OnDisable()
    {
        PlayerActionTracker.OnPlayerAction -= HandlePlayerAction;
    }

    private void OnDestroy()
    {
        PlayerActionTracker.OnPlayerAction -= HandlePlayerAction;
    }

    /// <summary>
    /// Claiming rewards can change owned hero cards and purchase counts, so the tile redraws only
    /// for OnClaimRewards and ignores every other action and its parameters.
    /// </summary>
    void HandlePlayerAction(PlayerAction action, params string[] param)
    {
        if(action == PlayerAction.OnClaimRewards)
        {
            RefreshCard();
        }
    }

    /// <summary>
    /// Hides the level-up arrow first, then hands off to the setup method for the purchase type. An
    /// unrecognized type leaves the tile's visuals untouched.
    /// </summary>
    void Initialize()
    {        
        if (levelUpArrow)
        {
            levelUpArrow.SetActive(false);
        }
        switch (purchaseType)
        {
            case PurchaseType.Chest:
                {
                    InitializeChest();
                    break;
                }
            case PurchaseType.Coin:
                {
                    InitializeHexCoin();
                    break;
                }
            case PurchaseType.Crystal:
                {
                    InitializeHexCrystal();
                    break;
                }
            case PurchaseType.Hero:
                {
                    InitializeHeroCard();
                    break;
                }
            case PurchaseType.Loot:
                {
                    InitializeLoot();
                    break;
                }
            default:
                {
                    break;
                }
        }
    }

    /// <summary>
    /// Sets up a hero card from explicit arguments instead of a data record. purchaseLimit keeps
    /// its current value, and it decides how RefreshCard counts purchases and which price
    /// latestItemCost returns.
    /// </summary>
    public void InitializeDailyCard(Rarity _heroRarity, string _heroName, int _totalItems, List<int> _costList, Currency _currency)
    {
        rarity = _heroRarity;
        heroName = _heroName;
        totalItems = _totalItems;
        costList = _costList;
        currency = _currency;
        // The hero name doubles as the sprite name in cardsAtlas.
        itemImage.sprite = cardsAtlas.GetSprite(heroName);
        contentLabel.gameObject.SetActive(false);
        InitializeCurrencyIcon();
        InitializeRarityLabel();
        InitializeQuantityLabel();
        RefreshCard();
    }

    /// <summary>
    /// Hero tiles hide the content label; the level bar is turned on later, when RefreshCard calls
    /// SetupLevelBar.
    /// </summary>
    public void InitializeHeroCard()
    {
        itemImage.sprite = cardsAtlas.GetSprite(heroName);
        contentLabel.gameObject.SetActive(false);
        InitializeCurrencyIcon();
        InitializeRarityLabel();
        InitializeQuantityLabel();
        RefreshCard();
    }

    /// <summary>
    /// Loot tiles hide the level bar and describe their contents with the loot's display name and
    /// lootQuantity.
    /// </summary>
    public void InitializeLoot()
    {
        itemImage.sprite = lootAtlas.GetSprite(loot.ToString());
        levelBarGroup.gameObject.SetActive(false);
        InitializeCurrencyIcon();
        InitializeRarityLabel();
        InitializeQuantityLabel();
        // Example: lootQuantity 3 gives "<display name> x 3".
        contentLabel.text = string.Format("{0} x {1}", LootDataUtility.Instance.GetLootDisplayName(loot), lootQuantity);
        contentLabel.gameObject.SetActive(true);
        RefreshCard();
    }

    /// <summary>
    /// Chooses cost, reward table and sprite by rarity. A rarity outside the four cases leaves the
    /// cost at 0, the reward table empty and the sprite unchanged.
    /// </summary>
    void InitializeChest()
    {
        int chestCost = 0;
        List<int> chestCount = new List<int>();
        switch (rarity)
        {
            case Rarity.COMMON:
                {
                    chestCost = GameSettings.commonChestCost;
                    chestCount = GameSettings.commonChestRewards;
                    itemImage.sprite = chestsAtlas.GetSprite("CommonChest");
                    break;
                }
            case Rarity.RARE:
                {
                    chestCost = GameSettings.rareChestCost;
                    chestCount = GameSettings.rareChestRewards;
                    itemImage.sprite = chestsAtlas.GetSprite("RareChest");
                    break;
                }
            case Rarity.EPIC:
                {
                    chestCost = GameSettings.epicChestCost;
                    chestCount = GameSettings.epicChestRewards;
                    itemImage.sprite = chestsAtlas.GetSprite("EpicChest");
                    break;
                }
            case Rarity.LEGENDARY:
                {
                    chestCost = GameSettings.legendaryChestCost;
                    chestCount = GameSettings.legendaryChestRewards;
                    itemImage.sprite = chestsAtlas.GetSprite("LegendaryChest");
                    break;
                }
        }

        // Tiles that set themselves up get a single GameSettings price. Data-fed chests keep the
        // costList built in InitializeFromData.
        if(initializeOnStart)
        {
            costList = new List<int>();
            costList.Add(chestCost);
        }

        if(costLabel)
        {
            costLabel.text = latestItemCost.ToString();
        }
        InitializeCurrencyIcon();
        InitializeRarityLabel();
        InitializeQuantityLabel();
        // Builds a multi-line description: a localized heading, then one line per rarity with a
        // nonzero count. The index into the reward table means common, rare, epic and legendary in
        // that order. Example: a table {4,2,0,0} yields the heading, then lines "4 <Common>" and
        // "2 <Rare>".
        string chestStr = UIDB.Instance.GetRow(UIDB.rowIds.BuyToUnlock).GetStringDataByIndex(GameManager.language) + "\n";
        for (int i = 0; i < chestCount.Count; i++)
        {
            if (chestCount[i] == 0)
            {
                continue;
            }
            string rarityStr = string.Empty;
            switch (i)
            {
                case (int)Rarity.COMMON:
                    {
                        rarityStr = UIDB.Instance.GetRow(UIDB.rowIds.Common).GetStringDataByIndex(GameManager.language);
                        break;
                    }
                case (int)Rarity.RARE:
                    {
                        rarityStr = UIDB.Instance.GetRow(UIDB.rowIds.Rare).GetStringDataByIndex(GameManager.language);
                        break;
                    }
                case (int)Rarity.EPIC:
                    {
                        rarityStr = UIDB.Instance.GetRow(UIDB.rowIds.Epic).GetStringDataByIndex(GameManager.language);
                        break;
                    }
                case (int)Rarity.LEGENDARY:
                    {
                        rarityStr = UIDB.Instance.GetRow(UIDB.rowIds.Legendary).GetStringDataByIndex(GameManager.language);
                        break;
                    }
            }
            chestStr += string.Format("{0} {1}\n", chestCount[i], rarityStr);
        }
        contentLabel.text = chestStr;
        contentLabel.gameObject.SetActive(true);
        levelBarGroup.gameObject.SetActive(false);        
        RefreshCard();
    }

    /// <summary>
    /// Tiles that set themselves up take their price from GameSettings.coinShopCosts, but only when
    /// the limit is Infinite. Otherwise costList must already hold an entry, because the cost label
    /// reads costList[0].
    /// </summary>
    void InitializeHexCoin()
    {
        if(initializeOnStart && purchaseLimit == PurchaseLimit.Infinite)
        {
            costList = new List<int>();
            costList.Add(GameSettings.coinShopCosts[inAppItemIndex]);
        }        
        
        if(costLabel)
        {
            costLabel.text = costList[0].ToString();
        }
        InitializeCurrencyIcon();
        InitializeQuantityLabel();
        
        // Shown amount comes from GameSettings.coinShopAmount for tiles that set themselves up,
        // and from consumableCount for data-fed tiles; the localized currency name follows it.
        if(initializeOnStart)
        {
            contentLabel.text = string.Format("+{0} {1}", GameSettings.coinShopAmount[inAppItemIndex], UIDB.Instance.GetRow(UIDB.rowIds.HexCoins).GetStringDataByIndex(GameManager.language));
        }
        else
        {
            contentLabel.text = string.Format("+{0} {1}", consumableCount, UIDB.Instance.GetRow(UIDB.rowIds.HexCoins).GetStringDataByIndex(GameManager.language));
        }

        switch (inAppItemIndex)
        {
            case 0:
                {
                    headerLabel.text = UIDB.Instance.GetRow(UIDB.rowIds.InAppCoin0).GetStringDataByIndex(GameManager.language).ToUpper();
                    break;
                }
            case 1:
                {
                    headerLabel.text = UIDB.Instance.GetRow(UIDB.rowIds.InAppCoin1).GetStringDataByIndex(GameManager.language).ToUpper();
                    break;
                }
            case 2:
                {
                    headerLabel.text = UIDB.Instance.GetRow(UIDB.rowIds.InAppCoin2).GetStringDataByIndex(GameManager.language).ToUpper();
                    break;
                }
        }
        // Sprite names are "Coin" plus the index, for example "Coin2" for index 2.
        itemImage.sprite = iapAtlas.GetSprite("Coin" + inAppItemIndex);
        contentLabel.gameObject.SetActive(true);
        levelBarGroup.gameObject.SetActive(false);        
        RefreshCard();
    }

    /// <summary>
    /// Only data-fed crystal tiles write their cost label here. For tiles that set themselves up
    /// with an Infinite or Promo limit, neither this method nor RefreshCard writes the cost label.
    /// </summary>
    void InitializeHexCrystal()
    {
        if (!initializeOnStart)
        {
            if(costLabel)
            {
                costLabel.text = costList[0].ToString();
            }
        }
        InitializeCurrencyIcon();
        InitializeQuantityLabel();
        if(initializeOnStart)
        {
            contentLabel.text = string.Format("+{0} {1}", GameSettings.crystalShopAmount[inAppItemIndex], UIDB.Instance.GetRow(UIDB.rowIds.HexCrystals).GetStringDataByIndex(GameManager.language));
        }
        else
        {
            contentLabel.text = string.Format("+{0} {1}", consumableCount, UIDB.Instance.GetRow(UIDB.rowIds.HexCrystals).GetStringDataByIndex(GameManager.language));
        }

        // Header rows exist for indexes 0 to 5; other indexes keep the previous header text.
        switch (inAppItemIndex)
        {
            case 0:
                {
                    headerLabel.text = UIDB.Instance.GetRow(UIDB.rowIds.InAppCrystal0).GetStringDataByIndex(GameManager.language).ToUpper();
                    break;
                }
            case 1:
                {
                    headerLabel.text = UIDB.Instance.GetRow(UIDB.rowIds.InAppCrystal1).GetStringDataByIndex(GameManager.language).ToUpper();
                    break;
                }
            case 2:
                {
                    headerLabel.text = UIDB.Instance.GetRow(UIDB.rowIds.InAppCrystal2).GetStringDataByIndex(GameManager.language).ToUpper();
                    break;
                }
            case 3:
                {
                    headerLabel.text = UIDB.Instance.GetRow(UIDB.rowIds.InAppCrystal3).GetStringDataByIndex(GameManager.language).ToUpper();
                    break;
                }
            case 4:
                {
                    headerLabel.text = UIDB.Instance.GetRow(UIDB.rowIds.InAppCrystal4).GetStringDataByIndex(GameManager.language).ToUpper();
                    break;
                }
            case 5:
                {
                    headerLabel.text = UIDB.Instance.GetRow(UIDB.rowIds.InAppCrystal5).GetStringDataByIndex(GameManager.language).ToUpper();
                    break;
                }
        }
        itemImage.sprite = iapAtlas.GetSprite("Crystal" + inAppItemIndex);
        contentLabel.gameObject.SetActive(true);
        levelBarGroup.gameObject.SetActive(false);
        RefreshCard();
    }

    /// <summary>
    /// Sets the header to the upper-cased localized rarity name. Chest, hero, loot and daily cards
    /// call it; coin and crystal tiles set their header from inAppItemIndex instead.
    /// </summary>
    void InitializeRarityLabel()
    {
        switch (rarity)
        {
            case Rarity.COMMON:
                {
                    headerLabel.text = UIDB.Instance.GetRow(UIDB.rowIds.Common).GetStringDataByIndex(GameManager.language).ToUpper();
                    break;
                }
            case Rarity.RARE:
                {
                    headerLabel.text = UIDB.Instance.GetRow(UIDB.rowIds.Rare).GetStringDataByIndex(GameManager.language).ToUpper();
                    break;
                }
            case Rarity.EPIC:
                {
                    headerLabel.text = UIDB.Instance.GetRow(UIDB.rowIds.Epic).GetStringDataByIndex(GameManager.language).ToUpper();
                    break;
                }
            case Rarity.LEGENDARY:
                {
                    headerLabel.text = UIDB.Instance.GetRow(UIDB.rowIds.Legendary).GetStringDataByIndex(GameManager.language).ToUpper();
                    break;
                }
        }
    }

    /// <summary>
    /// Cash items hide the cost icon, and every other currency shows its own sprite. Loot costs use
    /// the lootCurrency name as the lootAtlas sprite key.
    /// </summary>
    void InitializeCurrencyIcon()
    {
        switch (currency)
        {
            case Currency.HEXCOIN:
                {
                    currencyIcon.gameObject.SetActive(true);
                    currencyIcon.sprite = hexCoinSprite;
                    break;
                }
            case Currency.HEXCRYSTAL:
                {
                    currencyIcon.gameObject.SetActive(true);
                    currencyIcon.sprite = hexCrystalSprite;
                    break;
                }
            case Currency.LOOT:
                {
                    currencyIcon.gameObject.SetActive(true);
                    currencyIcon.sprite = lootAtlas.GetSprite(lootCurrency.ToString());
                    break;
                }
            case Currency.CASH:
                {
                    currencyIcon.gameObject.SetActive(false);
                    break;
                }
        }
    }

    /// <summary>
    /// Promo tiles always read as one item left, and Infinite tiles show nothing. Daily and
    /// EventLimited tiles are skipped here because RefreshCard writes their remaining count.
    /// </summary>
    void InitializeQuantityLabel()
    {
        switch (purchaseLimit)
        {
            case PurchaseLimit.Daily:
                {
                    break;
                }
            case PurchaseLimit.EventLimited:
                {
                    break;
                }
            case PurchaseLimit.Promo:
                {
                    // The ItemsLeft row is a format string with a {0} slot for the count.
                    quantityLabel.text = string.Format(UIDB.Instance.GetRow(UIDB.rowIds.ItemsLeft).GetStringDataByIndex(GameManager.language), 1);
                    break;
                }
            case PurchaseLimit.Infinite:
                {
                    quantityLabel.text = string.Empty;
                    break;
                }
        }
    }

    /// <summary>
    /// Reloads purchase counts and then redraws the quantity, cost and hero progress. Promo takes
    /// the default branch, which logs a warning and leaves itemsPurchased unchanged.
    /// </summary>
    void RefreshCard()
    {
        switch (purchaseLimit)
        {
            case PurchaseLimit.Daily:
                {
                    itemsPurchased = PlayerDataManager.Instance.GetDailyCardsPurchased(rarity);
                    break;
                }
            case PurchaseLimit.EventLimited:
                {
                    itemsPurchased = PlayerDataManager.Instance.GetEventItemsPurchased(eventItemIndex);
                    break;
                }            
            case PurchaseLimit.Infinite:
                {
                    break;
                }
            default:
                Debug.LogWarning("No such purchase limit type");
                break;
        }

        // Example for a Daily tile with totalItems 3, itemsPurchased 1 and costList {10,20,30}:
        // the label shows 2 left and the cost 20. Once itemsPurchased reaches 3, latestItemCost
        // returns 0 and the cost shows "-". A cost of 0 also shows "-".
        if (purchaseLimit != PurchaseLimit.Infinite
            && purchaseLimit != PurchaseLimit.Promo)
        {
            string qty = string.Format(UIDB.Instance.GetRow(UIDB.rowIds.ItemsLeft).GetStringDataByIndex(GameManager.language),
                            totalItems - itemsPurchased
                        );
            quantityLabel.text = qty;

            if (latestItemCost == 0 && costLabel)
            {
                costLabel.text = "-";
            }
            else if(costLabel)
            {
                costLabel.text = latestItemCost.ToString();
            }
        }
        else
        {
            // For Infinite and Promo tiles, only data-fed tiles that are not crystal packs get
            // their cost written here. Crystal data tiles already set theirs in
            // InitializeHexCrystal.
            if(costLabel && (purchaseType != PurchaseType.Crystal && !initializeOnStart))
            {
                costLabel.text = latestItemCost.ToString();
            }
        }

        // Order matters: SetLevelProgress writes fillAmount, and SetupLevelBar reads it to decide
        // whether to flash.
        if (purchaseType == PurchaseType.Hero)
        {
            SetLevelProgress();
            SetupLevelBar();
        }
    }

    /// <summary>
    /// Uses the "LevelBar" sprite only for an unlocked, unmaxed hero; locked or maxed heroes get
    /// "UnlockBar". The flash and the level-up arrow show when the fill is full and the hero is not
    /// maxed, meaning the player owns enough cards to unlock or level up.
    /// </summary>
    void SetupLevelBar()
    {
        levelBarGroup.gameObject.SetActive(true);
        bool isUnlocked = CharacterDataManager.Instance.IsUnlocked(heroName);
        if (isUnlocked)
        {
            if (!CharacterDataUtility.Instance.isMaxedProgress(heroName))
            {
                levelBar.sprite = shopAtlas.GetSprite("LevelBar");
            }
            else
            {
                levelBar.sprite = shopAtlas.GetSprite("UnlockBar");
            }
        }
        else
        {
            levelBar.sprite = shopAtlas.GetSprite("UnlockBar");
        }

        if (levelBarFill.fillAmount >= 1 && !CharacterDataUtility.Instance.isMaxedProgress(heroName))
        {
            barFlash.SetActive(true);
            levelUpArrow.SetActive(true);
        }
        else
        {
            barFlash.SetActive(false);
            levelUpArrow.SetActive(false);
        }
    }

    /// <summary>
    /// A limited tile whose purchased count equals totalItems shows a no-items prompt and stops.
    /// Otherwise the purchase menu opens for this tile, and PurchaseCallback receives the chosen
    /// quantity, the cost and the consumable amount.
    /// </summary>
    public void TryToBuy()
    {
        if (purchaseLimit != PurchaseLimit.Infinite)
        {
            if (itemsPurchased == totalItems)
            {
                Debug.Log("No more items to buy");                
                GenericPromptManager.Instance.ShowGenericPromptMenu(new GenericPromptData(
                    PromptsDB.Instance.GetRow(PromptsDB.rowIds.UhOh).GetStringDataByIndex(GameManager.language),
                    PromptsDB.Instance.GetRow(PromptsDB.rowIds.NoItems).GetStringDataByIndex(GameManager.language),
                    null,
                    null,
                    PopUpColor.TEAL,
                    ButtonOption.SINGLE
                    ));
                return;
            }
        }
        PurchaseMenuManager.Instance.InitializePurchaseMenu(this, PurchaseCallback);
    }

    /// <summary>
    /// Charges first, then reports analytics, then records counters and grants rewards. A shortfall
    /// shows a prompt and returns before anything else runs, so nothing is reported or granted. A
    /// balance check runs before every charge, so a completed charge never exceeds the balance it
    /// checked. Cash and unknown currencies log an error and continue without charging.
    /// </summary>
    void PurchaseCallback(int _quantity, int _cost, int _consumableQuantity)
    {
        // Take Currency        
        switch (currency)
        {
            case Currency.HEXCOIN:
                {
                    if (PlayerDataManager.Instance.GetPlayerGold() >= _cost)
                    {
                        PlayerDataManager.Instance.SavePlayerGold(-_cost);
                    }
                    else
                    {
                        Debug.Log("Insufficient Hex Coins");
                        GenericPromptManager.Instance.ShowGenericPromptMenu(new GenericPromptData(
                            PromptsDB.Instance.GetRow(PromptsDB.rowIds.UhOh).GetStringDataByIndex(GameManager.language),
                            PromptsDB.Instance.GetRow(PromptsDB.rowIds.NoCoin).GetStringDataByIndex(GameManager.language),
                            null,
                            "HexCoin",
                            PopUpColor.PURPLE,
                            ButtonOption.SINGLE
                            ));
                        return;
                    }
                    break;
                }
            case Currency.HEXCRYSTAL:
                {
                    if (PlayerDataManager.Instance.GetPlayerCrystal() >= _cost)
                    {
                        PlayerDataManager.Instance.SavePlayerCrystal(-_cost);
                    }
                    else
                    {
                        Debug.Log("Insufficient Hex Crystals");
                        GenericPromptManager.Instance.ShowGenericPromptMenu(new GenericPromptData(
                            PromptsDB.Instance.GetRow(PromptsDB.rowIds.UhOh).GetStringDataByIndex(GameManager.language),
                            PromptsDB.Instance.GetRow(PromptsDB.rowIds.NoCrystal).GetStringDataByIndex(GameManager.language),
                            null,
                            "HexCrystal",
                            PopUpColor.PURPLE,
                            ButtonOption.SINGLE
                            ));
                        return;
                    }
                        break;
                }
            case Currency.LOOT:
                {
                    if (LootDataManager.Instance.GetLootQuantity(lootCurrency) >= _cost)
                    {
                        LootDataManager.Instance.SaveNewLootData(lootCurrency, -_cost);
                    }
                    else
                    {
                        Debug.Log("Insufficient Loot");
                        GenericPromptManager.Instance.ShowGenericPromptMenu(new GenericPromptData(
                            PromptsDB.Instance.GetRow(PromptsDB.rowIds.UhOh).GetStringDataByIndex(GameManager.language),
                            PromptsDB.Instance.GetRow(PromptsDB.rowIds.NoLoot).GetStringDataByIndex(GameManager.language),
                            null,
                            null,
                            PopUpColor.PURPLE,
                            ButtonOption.SINGLE));
                        return;
                    }
                        break;
                }
            case Currency.CASH:
                {
                    Debug.LogError("CALL THE APP STORE WE HAVE A SALE");
                    break;
                }
            default:
                {
                    Debug.LogError("Invalid Currency");
                    break;
                }
        }

        // Analytics labels use "mainShop" for tiles that set themselves up and "eventShop"
        // otherwise. Chests add the rarity, coin and crystal packs add "option" plus the index,
        // loot adds the loot name, and heroes add the hero name.
        if (initializeOnStart)
        {
            switch (purchaseType)
            {
                case PurchaseType.Chest:
                    PlayerActionTracker.Instance.ReportAction(PlayerAction.OnPurchaseItem, new string[] { "mainShopChest", rarity.ToString() });
                    break;
                case PurchaseType.Coin:
                    PlayerActionTracker.Instance.ReportAction(PlayerAction.OnPurchaseItem, new string[] { "mainShopCoin", "option" + inAppItemIndex.ToString() });
                    break;
                case PurchaseType.Crystal:
                    PlayerActionTracker.Instance.ReportAction(PlayerAction.OnPurchaseItem, new string[] { "mainShopCrystal", "option" + inAppItemIndex.ToString() });
                    break;
                case PurchaseType.Loot:
                    PlayerActionTracker.Instance.ReportAction(PlayerAction.OnPurchaseItem, new string[] { "mainShopLoot", loot.ToString() });
                    break;
                case PurchaseType.Hero:
                    PlayerActionTracker.Instance.ReportAction(PlayerAction.OnPurchaseItem, new string[] { "mainShopHero", heroName });
                    break;
            }
        }
        else
        {
            switch (purchaseType)
            {
                case PurchaseType.Chest:
                    PlayerActionTracker.Instance.ReportAction(PlayerAction.OnPurchaseItem, new string[] { "eventShopChest", rarity.ToString() });
                    break;
                case PurchaseType.Coin:
                    PlayerActionTracker.Instance.ReportAction(PlayerAction.OnPurchaseItem, new string[] { "eventShopCoin", "option" + inAppItemIndex.ToString() });
                    break;
                case PurchaseType.Crystal:
                    PlayerActionTracker.Instance.ReportAction(PlayerAction.OnPurchaseItem, new string[] { "eventShopCrystal", "option" + inAppItemIndex.ToString() });
                    break;
                case PurchaseType.Loot:
                    PlayerActionTracker.Instance.ReportAction(PlayerAction.OnPurchaseItem, new string[] { "eventShopLoot", loot.ToString() });
                    break;
                case PurchaseType.Hero:
                    PlayerActionTracker.Instance.ReportAction(PlayerAction.OnPurchaseItem, new string[] { "eventShopHero", heroName });
                    break;
            }
        }

        List<Reward> rewards = new List<Reward>();

        switch (purchaseType)
        {
            // The daily or event counter is saved by _quantity before the reward, so the
            // RefreshCard at the end already shows the new remaining count.
            case PurchaseType.Hero:
                {   // Add Card
                    if (purchaseLimit == PurchaseLimit.Daily)
                    {
                        PlayerDataManager.Instance.SaveDailyCardPurchased(rarity, _quantity);
                    }
                    else if (purchaseLimit == PurchaseLimit.EventLimited)
                    {
                        PlayerDataManager.Instance.SaveEventItemsPurchased(eventItemIndex, _quantity);
                    }

                    // Enum.Parse throws when heroName is not a CharacterNameDB.rowIds member name.
                    CharacterNameDB.rowIds heroDBRow = (CharacterNameDB.rowIds)Enum.Parse(typeof(CharacterNameDB.rowIds), heroName);
                    // The last argument is whether the player does not yet own this character.
                    rewards.Add(new Reward(heroDBRow, _quantity, !CharacterDataManager.Instance.HasCharacter(heroDBRow.ToString())));
                    RewardManager.Instance.InitializeAndSaveRewards(rewards, Rarity.COMMON, true);
                    RewardManager.Instance.ShowRewardMenu(true);
                    RefreshCard();
                    break;
                }
            case PurchaseType.Loot:
                {
                    // Add Loot
                    if (purchaseLimit == PurchaseLimit.EventLimited)
                    {
                        PlayerDataManager.Instance.SaveEventItemsPurchased(eventItemIndex, _quantity);
                    }

                    // The last argument is whether the player does not yet have this loot.
                    rewards.Add(new Reward(loot, _quantity, !LootDataManager.Instance.HasLoot(loot)));
                    RewardManager.Instance.InitializeAndSaveRewards(rewards, Rarity.COMMON, true);
                    RewardManager.Instance.ShowRewardMenu(true);
                    RefreshCard();
                    break;
                }
            // Builds random hero-card rewards from the chest's reward table. Only EventLimited
            // chests record a purchase counter, while every chest adds to the overall chest
            // counter.
            case PurchaseType.Chest:
                {
                    // Add Hero                    
                    if (purchaseLimit == PurchaseLimit.EventLimited)
                    {
                        PlayerDataManager.Instance.SaveEventItemsPurchased(eventItemIndex, _quantity);
                    }

                    List<Reward> rewardsList = new List<Reward>();
                    List<int> chestContents = new List<int>();
                    List<int> unitsPerRarity = new List<int>();
                    List<CharacterNameDB.rowIds> usedCharacters = new List<CharacterNameDB.rowIds>();
                    List<CharacterNameDB.rowIds> raritySet = new List<CharacterNameDB.rowIds>();

                    // chestContents gives the total cards per rarity slot, and unitsPerRarity
                    // gives how many distinct heroes share them. Each rarity slot index must
                    // therefore exist in both lists.
                    switch (rarity)
                    {
                        case Rarity.COMMON:
                            {
                                chestContents = GameSettings.commonChestRewards;
                                unitsPerRarity = new List<int> { 4, 0, 0, 0 };
                                break;
                            }
                        case Rarity.RARE:
                            {
                                chestContents = GameSettings.rareChestRewards;
                                unitsPerRarity = new List<int> { 4, 2, 0, 0 };
                                break;
                            }
                        case Rarity.EPIC:
                            {
                                chestContents = GameSettings.epicChestRewards;
                                unitsPerRarity = new List<int> { 5, 2, 1, 0 };
                                break;
                            }
                        case Rarity.LEGENDARY:
                            {
                                chestContents = GameSettings.legendaryChestRewards;
                                unitsPerRarity = new List<int> { 3, 2, 2, 1 };
                                break;
                            }
                    }
                    for (int i = 0; i < chestContents.Count; i++)
                    {
                        if (chestContents[i] == 0)
                        {
                            continue;
                        }
                        int heroQuantity = 0;
                        // Integer division splits a slot's cards evenly. Example: an epic table
                        // entry of 20 common cards over 5 heroes gives 4 each, and 7 cards over 2
                        // heroes gives 3 each.
                        heroQuantity = chestContents[i] / unitsPerRarity[i];
                        for (int j = 0; j < unitsPerRarity[i]; j++)
                        {
                            CharacterNameDB.rowIds tempHeroDBRow = CharacterNameDB.rowIds.Null;

                            switch (i)
                            {
                                case (int)Rarity.COMMON:
                                {
                                    raritySet = GameSettings.commonCards;
                                    break;
                                }
                                case (int)Rarity.RARE:
                                {
                                    raritySet = GameSettings.rareCards;
                                    break;
                                }
                                case (int)Rarity.EPIC:
                                {
                                    raritySet = GameSettings.epicCards;
                                    break;
                                }
                                case (int)Rarity.LEGENDARY:
                                {
                                    raritySet = GameSettings.legendaryCards;
                                    break;
                                }
                            }

                            // Draws random cards from the rarity set until it finds one not yet
                            // picked for this chest. Random.Range with ints excludes the upper
                            // bound, so every index is valid. The loop only ends if the set holds
                            // at least as many unused heroes as this slot asks for.
                            do
                            {
                                tempHeroDBRow = raritySet[UnityEngine.Random.Range(0, raritySet.Count)];
                            }
                            while (usedCharacters.Contains(tempHeroDBRow));
                            usedCharacters.Add(tempHeroDBRow);
                            rewardsList.Add(new Reward(tempHeroDBRow, heroQuantity, !CharacterDataManager.Instance.HasCharacter(tempHeroDBRow.ToString())));
                        }
                    }

                    // On the first chest ever bought, a rare chest's random rewards are replaced
                    // by a fixed set of six heroes at 10 cards each. The count is read before
                    // SaveChestsPurchased is called, so only that first purchase matches.
                    if (PlayerDataManager.Instance.GetChestsPurchased() == 0 && rarity == Rarity.RARE)
                    {
                        rewardsList = new List<Reward>()
                        {
                            new Reward(CharacterNameDB.rowIds.Buddy, 10, false),
                            new Reward(CharacterNameDB.rowIds.Chloe, 10, false),
                            new Reward(CharacterNameDB.rowIds.Sparky, 10, false),
                            new Reward(CharacterNameDB.rowIds.Cluck, 10, false),
                            new Reward(CharacterNameDB.rowIds.Hurg, 10, false),
                            new Reward(CharacterNameDB.rowIds.Scorch, 10, false),
                        };
                    }

                    PlayerDataManager.Instance.SaveChestsPurchased();
                    // Chests pass their own rarity and false to RewardManager, while the other
                    // reward types pass COMMON and true.
                    RewardManager.Instance.InitializeAndSaveRewards(rewardsList, rarity, false);
                    RewardManager.Instance.ShowRewardMenu(true);
                    RefreshCard();
                    break;
                }
            // Grants the consumable amount chosen in the purchase menu as coins; any charge
            // happened earlier in this method.
            case PurchaseType.Coin:
            {
                if (purchaseLimit == PurchaseLimit.EventLimited)
                {
                    PlayerDataManager.Instance.SaveEventItemsPurchased(eventItemIndex, _quantity);
                }
                
                rewards.Add(new Reward(RewardType.COIN, _consumableQuantity));
                RewardManager.Instance.InitializeAndSaveRewards(rewards, Rarity.COMMON, true);
                RewardManager.Instance.ShowRewardMenu(true);
                RefreshCard();
                
                break;
            }
            // Same flow as coins, granting _consumableQuantity crystals.
            case PurchaseType.Crystal:
            {
                if (purchaseLimit == PurchaseLimit.EventLimited)
                {
                    PlayerDataManager.Instance.SaveEventItemsPurchased(eventItemIndex, _quantity);
                }
                
                rewards.Add(new Reward(RewardType.CRYSTAL, _consumableQuantity));
                RewardManager.Instance.InitializeAndSaveRewards(rewards, Rarity.COMMON, true);
                RewardManager.Instance.ShowRewardMenu(true);
                RefreshCard();
                
                break;
            }
        }
    }

    /// <summary>
    /// Shows the busy overlay; the IAP failure handler, a successful validation and
    /// ShowErrorAndQuit hide it again.
    /// </summary>
    public void ShowBusyScreen()
    {
        BusyScreen.Instance.Show();
    }

    /// <summary>
    /// Stores the product, then continues only if its id matches the IAPButton on this same
    /// GameObject; a product that does not match is only logged. The component lookup fails if no
    /// IAPButton is attached.
    /// </summary>
    public void OnIAPPurchaseComplete(Product product)
    {
        productToValidate = product;
        
        Debug.Log("Handling purchase from IAPButton");
        if (product.definition.id == GetComponent<IAPButton>().productId)
        {
            KTPlayManager.Instance.VerifyLogin(AccountVerified);
        }
        else
        {
            Debug.Log(string.Format("Product ID not matched on {0}. Product Definition: {1} - Button Product ID: {2}", name, product.definition.id, GetComponent<IAPButton>().productId));
        }
    }

    /// <summary>
    /// Starts validation of the stored product against this button's product id, with
    /// OnValidateCallback receiving the outcome.
    /// </summary>
    void AccountVerified(bool result)
    {
        PurchaseValidator.Instance.ValidateProduct(productToValidate, GetComponent<IAPButton>().productId, OnValidateCallback);
    }

    /// <summary>
    /// Hides the busy overlay and shows the failure reason's enum name as the prompt text.
    /// </summary>
    public void OnIAPPurchaseFailed(Product product, PurchaseFailureReason reason)
    {
        BusyScreen.Instance.Hide();
        GenericPromptManager.Instance.ShowGenericPromptMenu(new GenericPromptData(
            PromptsDB.Instance.GetRow(PromptsDB.rowIds.UhOh).GetStringDataByIndex(GameManager.language).ToUpper(),
            reason.ToString(),
            null,
            null,
            PopUpColor.RED,
            ButtonOption.SINGLE
            ));
    }

    /// <summary>
    /// On success it hides the busy overlay, refreshes the tile, plays a sound, shows a delivery
    /// prompt and reports that the mailbox was filled. Promo tiles also disable the offer on the
    /// server.
    /// </summary>
    void OnValidateCallback(bool isValid)
    {
        if (isValid)
        {
            BusyScreen.Instance.Hide();
            RefreshCard();            
            AudioManager.Instance.Play("event:/UI/Doorbell", 0, Vector3.zero);
            GenericPromptManager.Instance.ShowGenericPromptMenu(new GenericPromptData(
                PromptsDB.Instance.GetRow(PromptsDB.rowIds.Awesome).GetStringDataByIndex(GameManager.language),
                UIDB.Instance.GetRow(UIDB.rowIds.Delivery).GetStringDataByIndex(GameManager.language),
                null,
                "Delivery",
                PopUpColor.VIOLET,
                ButtonOption.SINGLE
                ));

            PlayerActionTracker.Instance.ReportAction(PlayerAction.OnMailboxFilled);

            if (purchaseLimit == PurchaseLimit.Promo)
            {
                DisableSpecialOffer();
            }
        }
        else
        {
        }
    }

    /// <summary>
    /// Runs the PlayFab cloud script "DisableSpecialOffer". On success it reloads the game config
    /// so the offer's new state is read, and on failure it only logs a warning.
    /// </summary>
    void DisableSpecialOffer()
    {
        var request = new ExecuteCloudScriptRequest();
        request.FunctionName = "DisableSpecialOffer";
        PlayFabClientAPI.ExecuteCloudScript(request, (result) =>
        {
            GameConfig.Instance.GetGameConfig();
            Debug.Log(result.FunctionResult);
        },
            (error) =>
            {
                Debug.LogWarning("Could not disable promo");
            }
            );
    }

    /// <summary>
    /// Static helper: hides the busy overlay, shows the message in a red prompt and closes the
    /// "PurchaseMenu" menu.
    /// </summary>
    public static void ShowErrorAndQuit(string message)
    {
        BusyScreen.Instance.Hide();
        GenericPromptManager.Instance.ShowGenericPromptMenu(new GenericPromptData(
            PromptsDB.Instance.GetRow(PromptsDB.rowIds.UhOh).GetStringDataByIndex(GameManager.language),
            message,
            null,
            null,
            PopUpColor.RED,
            ButtonOption.SINGLE
            ));
        MenuEventManager.Instance.HideMenu("PurchaseMenu");
    }

    /// <summary>
    /// Price of the next purchase. Infinite returns the first entry, or 0 for an empty list.
    /// EventLimited always returns the first entry and needs a non-empty list. Daily and Promo
    /// index by itemsPurchased until it reaches totalItems, then return 0. Example: costList
    /// {10,20,30} with 2 bought gives 30, and with 3 bought gives 0.
    /// </summary>
    public int latestItemCost
    {
        get
        {
            int result = 0;
            switch (purchaseLimit)
            {
                case PurchaseLimit.Infinite:
                {
                    if (costList.Count > 0)
                    {
                            result = costList[0];
                    }
                    break;
                }
                case PurchaseLimit.EventLimited:
                    {
                        result = costList[0];
                        break;
                    }
                default:
                    {
                        if (itemsPurchased < totalItems)
                        {
                            result = costList[this.itemsPurchased];
                        }
                        else
                        {
                            result = 0;
                        }
                        break;
                    }
            }
            return result;
        }
    }

    /// <summary>
    /// The target is the card count for the next level when the hero is unlocked, or the count
    /// needed to unlock otherwise. unitsToLevel is a float, so the ratio is real division. Example:
    /// 15 owned of 20 shows "15/20" with fill 0.75, and 25 owned clamps the fill to 1. A maxed hero
    /// shows the localized "Maxed" text with a full bar.
    /// </summary>
    public void SetLevelProgress()
    {
        float unitsToLevel = 0;
        if (CharacterDataManager.Instance.IsUnlocked(heroName))
        {
            unitsToLevel = CharacterDataUtility.Instance.GetCardQuantityToLevel(CharacterDataManager.Instance.GetCharacterLevel(heroName) + 1);
        }
        else
        {
            unitsToLevel = CharacterDataUtility.Instance.GetCardQuantityToUnlock(heroName); 
        }
        int unitsOwned = CharacterDataManager.Instance.GetCharacterQuantity(heroName);
        if (CharacterDataUtility.Instance.isMaxedProgress(heroName))
        {
            levelBarLabel.text = UIDB.Instance.GetRow(UIDB.rowIds.Maxed).GetStringDataByIndex(GameManager.language).ToUpper();
            levelBarFill.fillAmount = 1;
        }
        else
        {
            levelBarLabel.text = string.Format("{0}/{1}", unitsOwned, unitsToLevel);
            levelBarFill.fillAmount = Mathf.Clamp01(unitsOwned / unitsToLevel);
        }
    }
}
