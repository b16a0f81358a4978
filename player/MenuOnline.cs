// The hub's online parts: mailbox, news, special event (event menu, event combat setup, event shop),
// leaderboard, prize table and the KTPlay community buttons.
using UnityEngine;
using UnityEngine.UI;

namespace Player
{
    public static partial class Scenes
    {
        static partial void MenuOnline(Transform canvas)
        {
            Transform hub = canvas.Find("MainHubMenu");
            Mailbox(canvas, hub);

            var news = Prefabs.Child<NewsRenderer>(hub, "NewsPanel");
            Button<Button>(news.transform, "NewsButton", "NEWS").onClick.AddListener(news.RefreshNews);
            var topic = Button<KTPlayTopicLoader>(news.transform, "TopicButton", "READ MORE");
            topic.GetComponent<Button>().onClick.AddListener(() => topic.LoadTopic("1001"));
            var community = Button<KTPlayButton>(hub, "CommunityButton", "COMMUNITY");
            community.GetComponent<Button>().onClick.AddListener(community.ShowKTPlayCommunityMenu);

            SpecialEvent(canvas, hub);
            Leaderboard(canvas);
        }

        static void Mailbox(Transform canvas, Transform hub)
        {
            var button = Button<MailboxButton>(hub, "MailboxButton", "MAIL");
            button.noticeEvent = PlayerAction.OnMailboxFilled;
            button.noticeDeactivationEvent = PlayerAction.OnMailboxEmpty;
            Label(button.noticeBadge.transform, "Label", "NEW MAIL");
            button.GetComponent<Button>().onClick.AddListener(button.StartRequestMail);

            var menu = Prefabs.Menu(canvas, "MailboxMenu");
            var mailbox = menu.gameObject.AddComponent<MailboxManager>();
            Label(menu.transform, "Title", "MAILBOX");
            var item = Prefabs.Child<MailboxItem>(Prefabs.Field<Transform>(mailbox, "contentPanel"), "MailboxItem");
            Label(item.transform, "ClaimLabel", "CLAIM");
            item.gameObject.SetActive(false);
            Prefabs.Set(mailbox, "mailboxItemTemplate", item.gameObject);
            Button<Button>(menu.transform, "CloseButton", "CLOSE").onClick.AddListener(mailbox.CloseMailbox);
        }

        static void SpecialEvent(Transform canvas, Transform hub)
        {
            // The hub's event button, shown by SpecialEventAccessManager while an event runs.
            var access = Prefabs.Child<SpecialEventAccessManager>(hub, "SpecialEvent");
            var eventButton = Button<SpecialEventButton>(access.transform, "SpecialEventButton", null);
            Prefabs.Set(access, "eventButton", eventButton.GetComponent<Button>());
            eventButton.GetComponent<Button>().onClick.AddListener(eventButton.ShowSpecialEventMenu);

            // The event menu: one episode node a level.
            var menu = Prefabs.Menu(canvas, "EventMenu");
            var events = menu.gameObject.AddComponent<SpecialEventMenuManager>();
            var node = Button<SpecialEventEpisodeNode>(Prefabs.Field<Transform>(events, "contentRoot"), "EpisodeNode", null);
            Prefabs.Set(events, "nodeTemplate", node.gameObject);
            var close = Button<MenuButton>(menu.transform, "CloseButton", "CLOSE");
            close.GetComponent<Button>().onClick.AddListener(events.HideSpecialEventMenu);
            Prefabs.Set(events, "menuButton", close);

            // The event shop: its content wakes when first opened, once the event's items are known.
            var shopMenu = Prefabs.Menu(canvas, "EventShopMenu");
            Label(shopMenu.transform, "Title", "EVENT SHOP");
            var shop = Prefabs.Child<EventShopManager>(shopMenu.transform, "EventShop");
            var tile = Prefabs.Child<Button>(shop.cardRoot, "EventItem").gameObject.AddComponent<Purchasable>();
            Transform bar = Prefabs.Field<GameObject>(tile, "levelBarGroup").transform;
            foreach (string part in new[] { "levelBarLabel", "levelBarFill", "levelBar", "barFlash", "levelUpArrow" })
                tile.transform.Find(part).SetParent(bar, false);
            shop.itemTemplate = tile.gameObject;
            shop.gameObject.SetActive(false);
            Button<Button>(shopMenu.transform, "CloseButton", "CLOSE").onClick.AddListener(shop.CloseEventShop);
            var shopButton = Button<MenuButton>(menu.transform, "ShopButton", "EVENT SHOP");
            shopButton.GetComponent<Button>().onClick.AddListener(() =>
            {
                shop.gameObject.SetActive(true);
                shopButton.HideMenu("EventMenu");
                shopButton.ShowMenu("EventShopMenu");
            });

            // The event combat setup: bonuses, stamina cost, team, play.
            var setupMenu = Prefabs.Menu(canvas, "EventCombatSetupMenu");
            var setup = setupMenu.gameObject.AddComponent<EventCombatSetupManager>();
            Transform navigation = Prefabs.Field<GameObject>(setup, "navigationRoot").transform;
            Button<Button>(navigation, "PlayButton", "PLAY").onClick.AddListener(setup.LoadLevel);
            Button<Button>(navigation, "CloseButton", "CLOSE").onClick.AddListener(setup.CloseEventCombatSetupMenu);
        }

        static void Leaderboard(Transform canvas)
        {
            var menu = Prefabs.Menu(canvas, "LeaderboardMenu");
            var leaderboard = menu.gameObject.AddComponent<LeaderboardManager>();
            Label(menu.transform, "Title", "LEADERBOARD");
            var entry = Prefabs.Child<LeaderboardEntry>(Prefabs.Field<Transform>(leaderboard, "contentPanel"), "LeaderboardEntry");
            entry.gameObject.SetActive(false);
            Prefabs.Set(leaderboard, "entryTemplate", entry.gameObject);
            var play = Prefabs.Field<GameObject>(leaderboard, "playButton");
            Label(play.transform, "Label", "PLAY");
            play.AddComponent<Button>().onClick.AddListener(leaderboard.ShowEventCombatSetup);
            Button<Button>(menu.transform, "CloseButton", "CLOSE").onClick.AddListener(leaderboard.CloseLeaderboard);

            var prizeMenu = Prefabs.Menu(canvas, "PrizeTableMenu");
            var prizes = prizeMenu.gameObject.AddComponent<PrizeTableManager>();
            Label(prizeMenu.transform, "Title", "PRIZES");
            var prize = Prefabs.Child<PrizeTableEntry>(Prefabs.Field<Transform>(prizes, "contentPanel"), "PrizeTableEntry");
            prize.gameObject.SetActive(false);
            Prefabs.Set(prizes, "entryTemplate", prize.gameObject);
            Button<Button>(prizeMenu.transform, "CloseButton", "CLOSE").onClick.AddListener(prizes.ClosePrizeTableMenu);
            Button<Button>(menu.transform, "PrizeTableButton", "PRIZES").onClick.AddListener(prizes.StartRequestPrizeTable);
        }
    }
}
