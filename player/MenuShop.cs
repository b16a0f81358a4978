// The Menu scene's shop (daily hero cards, chests, coin, crystal and loot tiles, purchase dialog, drop rates),
// the starter pack and the special offer; and the persistent PurchaseValidator.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;

namespace Player
{
    public static partial class Scenes
    {
        static partial void MenuShop(Transform canvas)
        {
            Transform hub = canvas.Find("MainHubMenu");
            var settings = Prefabs.Asset<GameSettingsData>("Data/GameSettingsData");
            var shop = Prefabs.Child<ShopScroller>(hub, "ShopPanel");
            Transform content = Prefabs.Child<RectTransform>(shop.transform, "Content");
            Prefabs.Set(shop, "rect", content);

            var daily = Prefabs.Child<DailyCardsManager>(content, "DailyCards");
            Prefabs.Set(daily, "commonDailyCard", Tile(daily.transform, "CommonDailyCard", PurchaseType.Hero, Currency.HEXCOIN, PurchaseLimit.Daily));
            Prefabs.Set(daily, "rareDailyCard", Tile(daily.transform, "RareDailyCard", PurchaseType.Hero, Currency.HEXCOIN, PurchaseLimit.Daily));
            Prefabs.Set(daily, "epicDailyCard", Tile(daily.transform, "EpicDailyCard", PurchaseType.Hero, Currency.HEXCOIN, PurchaseLimit.Daily));

            foreach (Rarity rarity in Enum.GetValues(typeof(Rarity)))
                Tile(content, rarity + "Chest", PurchaseType.Chest, Currency.HEXCOIN, PurchaseLimit.Infinite).rarity = rarity;
            for (int i = 0; i < settings.coinShopAmount.Count; i++)
                Tile(content, "Coin" + i, PurchaseType.Coin, Currency.HEXCRYSTAL, PurchaseLimit.Infinite).inAppItemIndex = i;
            for (int i = 0; i < settings.crystalShopAmount.Count; i++)
                StoreTile(content, "Crystal" + i, i, PurchaseLimit.Infinite, settings.crystalShopCostPlaceholder[i]);
            var loot = Tile(content, "LootItem", PurchaseType.Loot, Currency.HEXCOIN, PurchaseLimit.Infinite);
            loot.loot = Loot.StickyStuff;
            loot.costList = new List<int> { 50 };
            Prefabs.Field<Text>(loot, "costLabel").text = "50";

            Button<MenuButton>(content, "DropRatesButton", "DROP RATES").GetComponent<Button>().onClick.AddListener(() => MenuEventManager.Instance.ShowMenu("ProbabilityMenu"));

            PurchaseMenu(canvas);
            ProbabilityMenu(canvas);
            StarterPack(canvas, hub);
            SpecialOffer(hub, settings);
        }

        /// <summary>A shop tile: its Purchasable with the level bar's parts inside the bar; a tap opens the purchase dialog.</summary>
        static Purchasable Tile(Transform parent, string name, PurchaseType type, Currency currency, PurchaseLimit limit)
        {
            var button = Prefabs.Child<Button>(parent, name);
            var tile = button.gameObject.AddComponent<Purchasable>();
            tile.purchaseType = type;
            tile.currency = currency;
            tile.purchaseLimit = limit;
            tile.initializeOnStart = limit != PurchaseLimit.Daily;
            Transform bar = Prefabs.Field<GameObject>(tile, "levelBarGroup").transform;
            foreach (string part in new[] { "levelBarLabel", "levelBarFill", "levelBar", "barFlash", "levelUpArrow" })
                tile.transform.Find(part).SetParent(bar, false);
            button.onClick.AddListener(tile.TryToBuy);
            return tile;
        }

        /// <summary>A tile sold by the store: its IAPButton buys the product and answers the tile.</summary>
        static Purchasable StoreTile(Transform parent, string name, int index, PurchaseLimit limit, float price)
        {
            var button = Prefabs.Child<Button>(parent, name);
            var tile = button.gameObject.AddComponent<Purchasable>();
            tile.purchaseType = PurchaseType.Crystal;
            tile.currency = Currency.CASH;
            tile.purchaseLimit = limit;
            tile.initializeOnStart = true;
            tile.inAppItemIndex = index;
            tile.IAPCost = price.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture);
            Prefabs.Field<Text>(tile, "costLabel").text = "$" + tile.IAPCost;
            var iap = button.gameObject.AddComponent<IAPButton>();
            iap.productId = name.ToLowerInvariant();
            iap.onPurchaseComplete.AddListener(tile.OnIAPPurchaseComplete);
            iap.onPurchaseFailed.AddListener(tile.OnIAPPurchaseFailed);
            button.onClick.AddListener(tile.ShowBusyScreen);
            return tile;
        }

        static void PurchaseMenu(Transform canvas)
        {
            var menu = Prefabs.Menu(canvas, "PurchaseMenu");
            var manager = menu.gameObject.AddComponent<PurchaseMenuManager>();
            Prefabs.Field<Text>(manager, "heroCardLeftLabel").transform.SetParent(Prefabs.Field<Image>(manager, "heroCardImage").transform, false);
            Transform levelBar = Prefabs.Field<GameObject>(manager, "levelBar").transform;
            foreach (string part in new[] { "levelBarFill", "bar", "barFlash", "levelUpArrow", "heroCardCount" })
                menu.transform.Find(part).SetParent(levelBar, false);
            Prefabs.Field<Text>(manager, "lootLeftLabel").transform.SetParent(Prefabs.Field<Image>(manager, "lootImage").transform, false);
            Transform counter = Prefabs.Field<GameObject>(manager, "bulkCounter").transform;
            var add = Prefabs.Field<Button>(manager, "bulkCounterAddButton");
            var subtract = Prefabs.Field<Button>(manager, "bulkCounterSubtractButton");
            add.transform.SetParent(counter, false);
            subtract.transform.SetParent(counter, false);
            Prefabs.Field<Text>(manager, "bulkCounterLabel").transform.SetParent(counter, false);
            add.onClick.AddListener(manager.AddBulkCounter);
            subtract.onClick.AddListener(manager.SubtractBulkCounter);
            Label(add.transform, "Label", "+");
            Label(subtract.transform, "Label", "-");

            var chests = Prefabs.Field<List<GameObject>>(manager, "chests");
            foreach (Rarity rarity in Enum.GetValues(typeof(Rarity)))
                chests.Add(Prefabs.Child<Image>(menu.transform, rarity + "ChestImage").gameObject);
            var coins = Prefabs.Field<List<GameObject>>(manager, "coinOptions");
            var crystals = Prefabs.Field<List<GameObject>>(manager, "crystalOptions");
            for (int i = 0; i < 3; i++)
            {
                coins.Add(Prefabs.Child<Image>(menu.transform, "CoinOption" + i).gameObject);
                crystals.Add(Prefabs.Child<Image>(menu.transform, "CrystalOption" + i).gameObject);
            }
            foreach (string tweener in new[] { "heroCardTweener", "levelBarTweener", "lootCountTweener", "bulkCounterTweener", "cardGlowTweener", "levelBarGlowTweener" })
                Prefabs.Set(manager, tweener, Prefabs.Child<Tweener>(menu.transform, tweener));

            Transform navigation = Prefabs.Field<GameObject>(manager, "navigationGroup").transform;
            Button<Button>(navigation, "BuyButton", "BUY").onClick.AddListener(manager.Purchase);
            Button<MenuButton>(navigation, "CloseButton", "CLOSE").GetComponent<Button>().onClick.AddListener(() => MenuEventManager.Instance.HideMenu("PurchaseMenu"));
        }

        static void ProbabilityMenu(Transform canvas)
        {
            var menu = Prefabs.Menu(canvas, "ProbabilityMenu");
            var manager = menu.gameObject.AddComponent<ProbabilityMenuManager>();
            Label(menu.transform, "Title", "DROP RATES");
            Prefabs.Set(manager, "entryTemplate", Prefabs.Child<ProbabilityEntry>(Prefabs.Field<RectTransform>(manager, "contentPanel"), "ProbabilityEntry").gameObject);
            Button<MenuButton>(menu.transform, "CloseButton", "CLOSE").GetComponent<Button>().onClick.AddListener(() => MenuEventManager.Instance.HideMenu("ProbabilityMenu"));
        }

        static void StarterPack(Transform canvas, Transform hub)
        {
            var handler = Button<StarterPackButtonHandler>(hub, "StarterPackButton", "STARTER PACK");
            handler.GetComponent<Button>().onClick.AddListener(() => MenuEventManager.Instance.ShowMenu("StarterPackMenu"));

            var menu = Prefabs.Menu(canvas, "StarterPackMenu");
            var manager = menu.gameObject.AddComponent<StarterPackManager>();
            manager.starterPackButtonHandler = handler;
            Label(menu.transform, "Title", "STARTER PACK");
            var card = Prefabs.Child<StarterPackCard>(manager.contentRow0, "StarterPackCard");
            Transform rarityPanel = Prefabs.Field<GameObject>(card, "rarityPanel").transform;
            Prefabs.Field<Image>(card, "rarityTag").transform.SetParent(rarityPanel, false);
            Prefabs.Field<Text>(card, "rarityLabel").transform.SetParent(rarityPanel, false);
            Prefabs.Field<Image>(card, "lootCardIcon").transform.SetParent(Prefabs.Field<GameObject>(card, "lootCard").transform, false);
            card.gameObject.SetActive(false);
            manager.starterPackCardTemplate = card;

            // The store button: a tap shows the busy screen and buys the pack.
            IAPButton iap = manager.iapButton;
            iap.name = "StarterPackBuyButton";
            iap.productId = "starter_pack";
            var buy = iap.gameObject.AddComponent<Button>();
            Label(iap.transform, "Label", "BUY");
            buy.onClick.AddListener(manager.ShowBusyScreen);
            iap.onPurchaseComplete.AddListener(manager.OnPurchaseStarterPackSuccess);
            iap.onPurchaseFailed.AddListener(manager.OnPurchaseStarterPackFailed);
            Button<MenuButton>(menu.transform, "CloseButton", "CLOSE").GetComponent<Button>().onClick.AddListener(() => MenuEventManager.Instance.HideMenu("StarterPackMenu"));
        }

        /// <summary>The special offers, by GameConfig.specialOffer (1 and up): each a crystal pack sold once by the store.</summary>
        static void SpecialOffer(Transform hub, GameSettingsData settings)
        {
            var manager = Prefabs.Child<SpecialOfferManager>(hub, "SpecialOffer");
            Transform group = manager.specialOfferGroup.transform;
            manager.timerLabel.transform.SetParent(group, false);
            int index = settings.crystalShopAmount.Count - 1;
            manager.specialOffers = new GameObject[] { null, StoreTile(group, "Special_Offer1", index, PurchaseLimit.Promo, settings.crystalShopCostPlaceholder[index]).gameObject };
            manager.specialOfferGroup.SetActive(false);
        }
    }

    public static partial class Prefabs
    {
        static partial void GameManagerShop(GameObject gameManager)
        {
            gameManager.AddComponent<PurchaseValidator>();
        }
    }
}
