// The Menu scene's hub pages (ScrollSwipeManager, main page 2, as the back button needs) with the tech and loot panels on theirs, and its settings page.
using UnityEngine;
using UnityEngine.UI;

namespace Player
{
    public static partial class Scenes
    {
        static partial void MenuSettings(Transform canvas)
        {
            var swipe = Prefabs.Child<ScrollSwipeManager>(canvas.Find("MainHubMenu"), "HubScroll");
            swipe.scrollRect.content = Prefabs.Child<RectTransform>(swipe.scrollRect.transform, "Content");
            string[] pages = { "ShopPage", "HeroesPage", "MainPage", "TechPage", "SettingsPage", "LootPage" };
            for (int i = 0; i < pages.Length; i++)
                new GameObject(pages[i], typeof(RectTransform)).transform.SetParent(swipe.scrollRect.content, false);
            for (int i = 0; i < pages.Length; i++)
                ((RectTransform)swipe.scrollRect.content.GetChild(i)).anchoredPosition = new Vector2(800f * i, 0f);
            swipe.initPanel = 2;
            swipe.playerActionsMenuView = new[] { PlayerAction.OnViewShopMenu, PlayerAction.OnViewPartyMenu, PlayerAction.OnViewMainHub, PlayerAction.OnViewTechMenu, PlayerAction.None, PlayerAction.OnViewLootMenu };
            canvas.Find("MainHubMenu/TechPanel").SetParent(swipe.scrollRect.content.GetChild(3), false);
            canvas.Find("MainHubMenu/LootPanel").SetParent(swipe.scrollRect.content.GetChild(5), false);

            Transform page = swipe.scrollRect.content.GetChild(4);
            var settings = page.gameObject.AddComponent<SettingsManager>();
            Label(page, "Title", "SETTINGS");
            settings.bgmSlash = Label(Button<Button>(page, "MusicButton", "MUSIC").transform, "Slash", "/").gameObject;
            settings.sfxSlash = Label(Button<Button>(page, "SoundButton", "SOUND").transform, "Slash", "/").gameObject;
            settings.bgmSlash.SetActive(false);
            settings.sfxSlash.SetActive(false);
            settings.batteryImage = Prefabs.Child<Image>(Button<Button>(page, "PowerSaveButton", "POWER SAVE").transform, "Battery");
            var cloud = Button<KTPlaySettingsButton>(page, "CloudButton", null);
            Prefabs.Set(cloud, "ktButton", cloud.GetComponent<Button>());
            cloud.GetComponent<Button>().onClick.AddListener(cloud.gameObject.AddComponent<KTPlayButton>().ShowKTPlayCommunityMenu);
            Button<ResetGameButton>(page, "ResetGameButton", "RESET GAME");
            Button<DemoResetButton>(page, "DemoResetButton", "RESET DEMO");
            Button<FeedbackMailer>(page, "FeedbackButton", "FEEDBACK");
            Button<AppReviewButton>(page, "RateButton", "RATE US");
            Prefabs.Child<VersionCodeRenderer>(page, "VersionCode");
            Prefabs.Child<SupportIDRenderer>(page, "SupportID");

            var credits = Prefabs.Child<CreditsManager>(page, "Credits");
            var content = Prefabs.Child<RectTransform>(credits.transform, "Content");
            Prefabs.Set(credits, "contentRoot", content);
            Label(content, "Text", "CREDITS\nGAME DESIGN, CODE, ART AND SOUND\nTHE STUDIO TEAM\nTHANK YOU FOR PLAYING!");
            var close = Button<ButtonBehaviour>(credits.transform, "CloseCreditsButton", "CLOSE");
            close.gameObject.AddComponent<AndroidBackButtonHandler>();
            close.GetComponent<Button>().onClick.AddListener(() => credits.gameObject.SetActive(false));
            credits.gameObject.SetActive(false);
            Button<Button>(page, "CreditsButton", "CREDITS").onClick.AddListener(() => credits.gameObject.SetActive(true));
        }

        /// <summary>A button with its caption (none when text is null) and the component its click calls.</summary>
        static T Button<T>(Transform parent, string name, string text) where T : Component
        {
            var button = Prefabs.Child<Button>(parent, name);
            if (text != null) Label(button.transform, "Label", text);
            return button.GetComponent<T>() ?? button.gameObject.AddComponent<T>();
        }
    }
}
