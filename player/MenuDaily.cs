// The hub's daily parts (daily login track, daily tasks, free gift, ad coins), the Menu's reward menu, and their persistent managers.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Player
{
    public static partial class Scenes
    {
        /// <summary>
        /// Fills the hub's daily buttons and then builds three menus. It needs a MainHubMenu child
        /// under the canvas; if canvas.Find finds none, hub is null and the first Prefabs.Child
        /// call gets no parent to work with.
        /// </summary>
        static partial void MenuDaily(Transform canvas)
        {
            Transform hub = canvas.Find("MainHubMenu");

            // Each hub entry follows one pattern: a Button child, a behaviour added to the same
            // object, and a Label child for its text.
            var ads = Prefabs.Child<Button>(hub, "AdsButton").gameObject.AddComponent<AdsButton>();
            Label(ads.transform, "Label", "WATCH AD");

            var gift = Prefabs.Child<Button>(hub, "FreeGiftButton").gameObject.AddComponent<PeriodicRewards>();
            Label(gift.transform, "Label", "FREE GIFT");

            var taskButton = Prefabs.Child<Button>(hub, "DailyTaskButton").gameObject.AddComponent<DailyTaskButton>();
            Label(taskButton.transform, "Label", "DAILY TASKS");
            // The NEW badge is the object held in the DailyTaskButton's newTaskPanel field, so
            // that field must already point to an object when it is read here.
            Label(Prefabs.Field<GameObject>(taskButton, "newTaskPanel").transform, "Label", "NEW");

            Label(Prefabs.Child<Button>(hub, "DailyRewardsButton").gameObject.AddComponent<MenuButton>().transform, "Label", "DAILY REWARDS");
            // The menus are built after the hub buttons, each as its own menu under the same
            // canvas.
            DailyRewardsMenu(canvas);
            DailyTaskMenu(canvas);
            RewardMenu(canvas);
        }

        /// <summary>
        /// Builds the daily rewards menu and its hidden card template, and points the card and the
        /// manager at each other.
        /// </summary>
        static void DailyRewardsMenu(Transform canvas)
        {
            var menu = Prefabs.Menu(canvas, "DailyRewardsMenu");
            var manager = menu.gameObject.AddComponent<DailyRewardsManager>();
            Label(Prefabs.Field<GameObject>(manager, "claimButtonFlash").transform, "Label", "CLAIM");

            var card = Prefabs.Child<DailyRewardCard>(menu.transform, "DailyRewardCardTemplate");
            var rarityPanel = Prefabs.Field<GameObject>(card, "rarityPanel");
            // SetParent with false keeps the local position, rotation and scale instead of the
            // world ones, so each moved part keeps its place relative to its new parent.
            Prefabs.Field<Image>(card, "rarityImage").transform.SetParent(rarityPanel.transform, false);
            Prefabs.Field<Text>(card, "rarityLabel").transform.SetParent(rarityPanel.transform, false);
            // The rarity image and label now sit under rarityPanel, so hiding the panel hides both
            // of them.
            rarityPanel.SetActive(false);
            Prefabs.Field<GameObject>(card, "epicGlow").SetActive(false);
            Prefabs.Set(card, "dailyRewardsManager", manager);
            // The template stays inactive. The manager gets it through dailyRewardCardTemplate.
            card.gameObject.SetActive(false);
            Prefabs.Set(manager, "dailyRewardCardTemplate", card);
        }

        static void DailyTaskMenu(Transform canvas)
        {
            // Four task cards, DailyTaskCard0 to DailyTaskCard3, are built in the same way and
            // collected in order into the menu's taskCards list.
            var menu = Prefabs.Menu(canvas, "DailyTaskMenu").gameObject.AddComponent<DailyTaskMenu>();
            var cards = new List<DailyTaskCard>();
            for (int i = 0; i < 4; i++)
            {
                var card = Prefabs.Child<DailyTaskCard>(menu.transform, "DailyTaskCard" + i);
                // The progress label and fill are grouped under the progress panel, so they move
                // and hide together.
                var progress = Prefabs.Field<GameObject>(card, "taskProgressPanel").transform;
                Prefabs.Field<Text>(card, "taskProgressLabel").transform.SetParent(progress, false);
                Prefabs.Field<Image>(card, "taskProgressFill").transform.SetParent(progress, false);
                var right = Prefabs.Field<GameObject>(card, "rightGroupPanel").transform;
                Prefabs.Field<Image>(card, "rewardImage").transform.SetParent(right, false);
                Prefabs.Field<Text>(card, "rewardQuantityLabel").transform.SetParent(right, false);
                // The claim button root is moved under the right group before its CLAIM label is
                // added, so the label travels with it.
                Prefabs.Field<GameObject>(card, "claimButtonRoot").transform.SetParent(right, false);
                Label(Prefabs.Field<GameObject>(card, "claimButtonRoot").transform, "Label", "CLAIM");
                Label(Prefabs.Field<GameObject>(card, "completePanelRoot").transform, "Label", "COMPLETED");
                cards.Add(card);
            }
            Prefabs.Set(menu, "taskCards", cards);
        }

        /// <summary>The reward menu (menu id "RewardManager") that grants and reveals rewards in the Menu scene.</summary>
        static void RewardMenu(Transform canvas)
        {
            var menu = Prefabs.Menu(canvas, "RewardManager");
            // The RewardManager sits on the menu object. Its card prefab, card slots, chests and
            // menu button are all set from here.
            var rewards = menu.gameObject.AddComponent<RewardManager>();

            var card = Prefabs.Child<RewardCard>(menu.transform, "RewardCard");
            card.tweener = card.gameObject.AddComponent<Tweener>();
            // The hero image and rarity label go under heroCard. The level bar parts go under
            // levelBar. Two of the parts are Transforms, and a Transform's transform is itself.
            foreach (Component part in new Component[] { card.heroImage, card.rarityLabel })
                part.transform.SetParent(card.heroCard.transform, false);
            foreach (Component part in new Component[] { card.levelBarFill, card.levelBarLabel, card.levelUpBarImage, card.levelUpArrowFlash.transform, card.levelUpBarFlash.transform })
                part.transform.SetParent(card.levelBar.transform, false);
            // The card stays inactive and serves as the prefab that the manager copies.
            card.gameObject.SetActive(false);
            rewards.rewardCardPrefab = card.gameObject;

            // Eight slots, found as children CardSlot0 to CardSlot7.
            rewards.cardSlots = new Transform[8];
            for (int i = 0; i < 8; i++) rewards.cardSlots[i] = Prefabs.Child<Transform>(menu.transform, "CardSlot" + i);
            // Enum.GetNames returns the Rarity names ordered by their underlying values. So
            // chests[i] and chestBouncers[i] belong to the child named with the i-th name plus
            // "Chest".
            var rarities = Enum.GetNames(typeof(Rarity));
            rewards.chests = new GameObject[rarities.Length];
            rewards.chestBouncers = new Tweener[rarities.Length];
            for (int i = 0; i < rarities.Length; i++)
            {
                var chest = Prefabs.Child<Animator>(menu.transform, rarities[i] + "Chest").gameObject;
                rewards.chests[i] = chest;
                rewards.chestBouncers[i] = chest.AddComponent<Tweener>();
            }
            // The parcel gets both an Animator and a Tweener. The Tweener is kept as
            // parcelBouncer.
            rewards.parcel.AddComponent<Animator>();
            rewards.parcelBouncer = rewards.parcel.AddComponent<Tweener>();
            rewards.menuButton = Prefabs.Child<Button>(menu.transform, "MenuButton").gameObject.AddComponent<MenuButton>();
            Label(rewards.openButtonRoot.transform, "Label", "OPEN");
        }
    }

    public static partial class Prefabs
    {
        /// <summary>
        /// Adds the daily task, ad and push notification managers to the game manager, then
        /// regroups the stamina HUD.
        /// </summary>
        static partial void GameManagerEconomy(GameObject gameManager)
        {
            gameManager.AddComponent<DailyTaskObserver>();
            gameManager.AddComponent<AdMobManager>();
            gameManager.AddComponent<ApplePushNotificationsManager>();

            // The HUD: each timer label sits in its timer, each stamina pool in its root.
            var hud = gameManager.transform.Find("PlayerResources").GetComponent<PlayerResourcesRenderer>();
            // The timer texts go into their timers first, and the timers go into the stamina roots
            // after that. Each root then holds its stamina text and its timer, with the timer's
            // text inside it.
            hud.staminaTimerText.transform.SetParent(hud.staminaTimer.transform, false);
            hud.specialStaminaTimerText.transform.SetParent(hud.specialStaminaTimer.transform, false);
            hud.staminaText.transform.SetParent(hud.normalStaminaRoot.transform, false);
            hud.staminaTimer.transform.SetParent(hud.normalStaminaRoot.transform, false);
            hud.specialStaminaText.transform.SetParent(hud.specialStaminaRoot.transform, false);
            hud.specialStaminaTimer.transform.SetParent(hud.specialStaminaRoot.transform, false);
            // The special stamina root starts hidden, and everything under it is hidden along with
            // it.
            hud.specialStaminaRoot.SetActive(false);
        }
    }
}
