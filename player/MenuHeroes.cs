// The Menu scene's heroes parts: hero panel with its HeroCard template, AssignmentCard and pods,
// hero stats menu, level-up/rank-up parts, the player level-up menu's id, and the feature locks.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Player
{
    public static partial class Scenes
    {
        /// <summary>
        /// Creates an empty UI object with a RectTransform. SetParent with false keeps its local
        /// values, so it starts at the parent's origin.
        /// </summary>
        static Transform UI(Transform parent, string name)
        {
            var go = new GameObject(name, typeof(RectTransform));
            go.transform.SetParent(parent, false);
            return go.transform;
        }

        /// <summary>
        /// The same as UI, but it also adds a component of type T and returns that component.
        /// </summary>
        static T UI<T>(Transform parent, string name) where T : Component
        {
            return UI(parent, name).gameObject.AddComponent<T>();
        }

        static partial void MenuHeroes(Transform canvas)
        {
            // A standalone object that carries the Pointer, found by its name "Pointer".
            new GameObject("Pointer").AddComponent<Pointer>();

            // Hero stats menu and the level-up / rank-up parts.
            var rankUpMenu = Prefabs.Menu(canvas, "RankUpDialogMenu");
            var statsMenu = Prefabs.Menu(canvas, "HeroStatsMenu");
            var levelUpRankUp = rankUpMenu.gameObject.AddComponent<LevelUpRankUpManager>();
            // Four loot panels, Loot0 to Loot3, each with an Icon and a Quantity child. The
            // lootIcons and lootQuantityLabel lists are appended to, not replaced, so their
            // entries only line up with lootPanels if those lists start empty.
            levelUpRankUp.lootPanels = new GameObject[4];
            for (int i = 0; i < 4; i++)
            {
                var panel = UI(rankUpMenu.transform, "Loot" + i);
                levelUpRankUp.lootIcons.Add(UI<Image>(panel, "Icon"));
                levelUpRankUp.lootQuantityLabel.Add(UI<Text>(panel, "Quantity"));
                levelUpRankUp.lootPanels[i] = panel.gameObject;
            }
            // The feedback object hangs directly under the canvas, not under the rank-up menu.
            levelUpRankUp.feedback = UI<LevelUpRankUpFeedback>(canvas, "LevelUpRankUpFeedback");

            var stats = statsMenu.gameObject.AddComponent<HeroStatsManager>();
            levelUpRankUp.heroStatsManager = stats;
            stats.powerTweener = stats.powerLabel.gameObject.AddComponent<Tweener>();
            Transform profile = stats.profileTabPanel.transform, statsTab = stats.statsTabPanel.transform;
            string[] statsLabels = { "hpLabel", "powerLabel", "shotsLabel", "defenseLabel", "burnPowerLabel", "acidPowerLabel", "cryoPowerLabel", "shockPowerLabel" };
            // Reflection sorts the manager's public fields. Each LevelUpDeltaRenderer field gets a
            // new object of the same name under the stats tab. Fields that are not Text are
            // skipped. Text fields whose names start with "super" or "ability" move to the profile
            // tab. Text fields named in statsLabels, or ending in "ResistLabel" or "SkillLabel",
            // move to the stats tab. All other Text fields stay where they are. Because the prefix
            // test comes first, a field named "superSkillLabel" would go to the profile tab.
            foreach (var f in typeof(HeroStatsManager).GetFields())
            {
                if (f.FieldType == typeof(LevelUpDeltaRenderer))
                    f.SetValue(stats, UI<LevelUpDeltaRenderer>(statsTab, f.Name));
                else if (f.FieldType != typeof(Text)) continue;
                else if (f.Name.StartsWith("super") || f.Name.StartsWith("ability"))
                    ((Text)f.GetValue(stats)).transform.SetParent(profile, false);
                else if (System.Array.IndexOf(statsLabels, f.Name) >= 0 || f.Name.EndsWith("ResistLabel") || f.Name.EndsWith("SkillLabel"))
                    ((Text)f.GetValue(stats)).transform.SetParent(statsTab, false);
            }
            // The assign button goes into its bar, and its label goes inside the button.
            var assignBar = UI(statsMenu.transform, "AssignBar");
            stats.assignButton.transform.SetParent(assignBar, false);
            stats.assignLabel.transform.SetParent(stats.assignButton.transform, false);
            // The level-up and rank-up buttons each get their own object, carrying a Button and
            // their behaviour. Both are given the same LevelUpRankUpManager through the private
            // field levelUpRankUpManager.
            stats.levelUpButton = UI(statsMenu.transform, "LevelUpButton").gameObject.AddComponent<Button>().gameObject.AddComponent<LevelUpButton>();
            Prefabs.Set(stats.levelUpButton, "levelUpRankUpManager", levelUpRankUp);
            stats.rankUpButton = UI(statsMenu.transform, "RankUpButton").gameObject.AddComponent<Button>().gameObject.AddComponent<RankUpButton>();
            Prefabs.Set(stats.rankUpButton, "levelUpRankUpManager", levelUpRankUp);
            Label(stats.rankUpButton.transform, "Label", "RANK UP");
            var scroller = UI<HeroStatsScroller>(statsMenu.transform, "HeroStatsScroller");
            // The scroller reads the stats manager from its field named "hsm".
            Prefabs.Set(scroller, "hsm", stats);

            // Hero panel: team, collection, assignment.
            var panelRoot = UI(canvas.Find("MainHubMenu"), "HeroPanel");
            // The hero panel's content panel is moved into the scroll view and becomes its
            // content, so the team, collection and assignment blocks scroll together.
            var childScroll = UI<ChildScrollRect>(panelRoot, "HeroScroll");
            var heroes = panelRoot.gameObject.AddComponent<HeroPanelManager>();
            heroes.childScrollRect = childScroll;
            heroes.contentPanel.SetParent(childScroll.transform, false);
            childScroll.content = heroes.contentPanel;
            // SetParent appends each block as the last child. The order of this array is therefore
            // the order of the blocks inside the content panel.
            foreach (var block in new[] { heroes.hostGroup.transform, heroes.teamBlock, heroes.collectionBar, heroes.collectionBlock, heroes.assignmentNavBar, heroes.assignmentBlock })
                block.SetParent(heroes.contentPanel, false);
            heroes.teamRoot.SetParent(heroes.teamBlock, false);
            // position is in world space, so the team row sits at world y = 500 wherever its
            // parent is. RowLayout then spreads the team cards along x.
            heroes.teamRoot.position = new Vector3(0f, 500f, 0f);
            heroes.teamRoot.gameObject.AddComponent<RowLayout>();
            heroes.collectionRoot.SetParent(heroes.collectionBlock, false);
            // Transform.Find with a plain name only searches the direct children, so
            // collectionLabel has to be a direct child of the hero panel.
            heroes.transform.Find("collectionLabel").SetParent(heroes.collectionBar, false);
            heroes.sortingDropdown.transform.SetParent(heroes.collectionBar, false);
            Label(heroes.assignmentNavBar, "Label", "DRAG THE HERO TO A TEAM SLOT");
            Host.Defer(() => heroes.scrollSwipeManager = ScrollSwipeManager.Instance);   // the hub's pages are built later (MenuSettings)

            var pods = UI<HeroPodVisualizer>(heroes.hostGroup.transform, "HeroPods");
            var points = new List<Transform>();
            for (int i = 0; i < 3; i++) points.Add(UI(pods.transform, "HeroPoint" + i));
            Prefabs.Set(pods, "heroPoints", points);

            // The cast to RectTransform holds because UI creates the card's root with a
            // RectTransform.
            var card = HeroCardTemplate(panelRoot);
            heroes.originalCard = (RectTransform)card.transform;
            // The AssignmentCard copies the same template that the hero panel uses.
            heroes.assignmentCard = UI(heroes.assignmentBlock, "AssignmentCard").gameObject.AddComponent<AssignmentCard>();
            heroes.assignmentCard.originalCard = card;

            // The player level-up menu is shown by LevelUpManager's own name.
            canvas.Find("PlayerLevelUpMenu").GetComponent<MenuEventListener>().menuID = nameof(LevelUpManager);

            // Feature locks on the navigation bar: the page button, or while locked the button of the lock prompt.
            var nav = canvas.Find("NavigationMenu");
            var lockData = Prefabs.Asset<FeatureLockData>("Data/FeatureLockData");
            // Indexed by (int)feature, so Feature's values must run from 0 to 3 in this order. For
            // example, the Feature with value 1 focuses hub page 5.
            int[] pages = { 1, 5, 3, 0 };   // the hub page of each Feature (MenuSettings)
            foreach (Feature feature in System.Enum.GetValues(typeof(Feature)))
            {
                var locker = UI(nav, feature + "Button").gameObject.AddComponent<FeatureLocker>();
                locker.data = lockData;
                locker.feature = feature;
                // While locked, the loot page's locker uses the Hide style rather than the
                // default.
                if (feature == Feature.LootPage) locker.lockStyle = FeatureLocker.FeatureLockStyle.Hide;
                // "Page" is removed to make the button names. Feature.LootPage gives a
                // "LootNavButton" labelled "LOOT" and a "LootLockedButton".
                string name = feature.ToString().Replace("Page", "");
                int page = pages[(int)feature];
                // ScrollSwipeManager.Instance is read at click time, so it only has to exist by
                // the first click. Each iteration's page is its own local, so each button keeps
                // its own page.
                Button<Button>(locker.featureRoot.transform, name + "NavButton", name.ToUpper()).onClick.AddListener(() => ScrollSwipeManager.Instance.FocusPanel(page));
                // The locked button's click goes to the locker. The lock prompt starts hidden
                // until the locker shows it.
                Button<Button>(locker.featureSub.transform, name + "LockedButton", "LOCKED").onClick.AddListener(locker.OnButtonClick);
                locker.featureSub.SetActive(false);
            }
        }

        /// <summary>The HeroCard template that the hero panel and AssignmentCard copy.</summary>
        static HeroCard HeroCardTemplate(Transform parent)
        {
            var root = UI(parent, "HeroCard");
            root.gameObject.AddComponent<LayoutElement>();
            root.gameObject.AddComponent<Button>();
            var card = root.gameObject.AddComponent<HeroCard>();
            card.menuButton = root.gameObject.AddComponent<MenuButton>();
            var main = card.mainRoot.transform;
            foreach (var part in new Component[] { card.quantityLabel, card.levelLabel, card.levelProgressBar.transform, card.expeditionStats.transform, card.unlockButton.transform })
                part.transform.SetParent(main, false);
            card.levelProgressLabel.transform.SetParent(card.levelProgressBar.transform, false);
            Label(card.unlockButton.transform, "Label", "UNLOCK");
            Label(card.nullRoot.transform, "Label", "EMPTY");
            card.expeditionStatsLabel = new Text[4];
            string[] skills = { "Combat", "Intel", "Support", "Medic" };
            // expeditionStatsLabel[i] is named after skills[i]: index 0 is Combat and index 3 is
            // Medic.
            for (int i = 0; i < 4; i++) card.expeditionStatsLabel[i] = UI<Text>(card.expeditionStats.transform, skills[i]);
            card.expeditionStats.SetActive(false);
            // statusLabels[i] is named after the HeroStatus with value i. Status 0 has an empty
            // text, so its object gets no label.
            card.statusLabels = new GameObject[3];
            string[] status = { "", "IN TEAM", "ON MISSION" };
            for (int i = 0; i < 3; i++)
            {
                card.statusLabels[i] = UI(main, ((HeroStatus)i).ToString()).gameObject;
                if (status[i] != "") Label(card.statusLabels[i].transform, "Label", status[i]);
            }
            return card;
        }
    }

    /// <summary>Stand-in for the scene's HorizontalLayoutGroup: lays the active children out in a row, centred.</summary>
    public class RowLayout : MonoBehaviour
    {
        /// <summary>
        /// The distance along x between the centres of neighbouring children.
        /// </summary>
        public float spacing = 250f;

        /// <summary>
        /// Every frame, each child is placed at x = (i − (n − 1) / 2) × spacing, with y and z set
        /// to 0. With 3 children and 250 spacing, this gives −250, 0 and 250. childCount includes
        /// inactive children, so an inactive child still takes a slot.
        /// </summary>
        void LateUpdate()
        {
            for (int i = 0; i < transform.childCount; i++)
                transform.GetChild(i).localPosition = new Vector3((i - (transform.childCount - 1) / 2f) * spacing, 0f, 0f);
        }
    }

    /// <summary>Unity's EventSystem for the player's finger: a tap sends the button call of an object whose
    /// name holds a space, as "CollectionCard (3)", a drag sends the drag events to the handlers of the dragged object.</summary>
    public class Pointer : MonoBehaviour
    {
        /// <summary>
        /// The position of the previous drag event, used to work out each event's delta.
        /// </summary>
        Vector2 last;

        /// <summary>
        /// Finds the object named name + " " + number and calls method on its scripts through
        /// SendMessage. For example, name "CollectionCard" with number "(3)" finds "CollectionCard
        /// (3)". GameObject.Find only finds active objects.
        /// </summary>
        public void Tap(string name, string number, string method) { GameObject.Find(name + " " + number).SendMessage(method); }

        public void BeginDrag(string name, float x, float y)
        {
            // last is set before the handlers run, so the first event's delta is zero.
            last = new Vector2(x, y);
            foreach (var h in GameObject.Find(name).GetComponents<IBeginDragHandler>()) h.OnBeginDrag(Event(x, y));
        }

        public void Drag(string name, float x, float y)
        {
            // The handlers see the delta from the previous position; last is only moved on after
            // they run.
            foreach (var h in GameObject.Find(name).GetComponents<IDragHandler>()) h.OnDrag(Event(x, y));
            last = new Vector2(x, y);
        }

        public void EndDrag(string name, float x, float y)
        {
            // last is not updated here. The next BeginDrag resets it.
            foreach (var h in GameObject.Find(name).GetComponents<IEndDragHandler>()) h.OnEndDrag(Event(x, y));
        }

        PointerEventData Event(float x, float y)
        {
            // The delta is the distance from the last recorded position. For example, last (100,
            // 200) and a call at (130, 180) give a delta of (30, −20).
            return new PointerEventData { position = new Vector2(x, y), delta = new Vector2(x, y) - last };
        }
    }
}
