// The Menu scene's missions: the hub's mission button with MissionNotifier, the mission list menu with
// MissionManager, its data and the MissionEntry template, the details menu and the results menu with its log templates.
using UnityEngine;
using UnityEngine.UI;

namespace Player
{
    public static partial class Scenes
    {
        /// <summary>
        /// Builds the mission parts. The hero panel's card must already exist under the canvas (see
        /// the selected mark below).
        /// </summary>
        static partial void MenuMissions(Transform canvas)
        {
            string[] skills = { "COMBAT", "INTEL", "SUPPORT", "MEDIC" };
            // Each call makes a new set of four labelled icons, COMBATIcon to MEDICIcon, in the
            // order of skills. So a skill index means the same skill in the entry, the details and
            // the results.
            GameObject[] SkillIcons(Transform parent)
            {
                var icons = new GameObject[skills.Length];
                for (int i = 0; i < skills.Length; i++) icons[i] = Label(parent, skills[i] + "Icon", skills[i]).gameObject;
                return icons;
            }

            // Hub button that opens the list, with its completed-mission badge.
            var missionButton = Prefabs.Child<Button>(canvas.Find("MainHubMenu"), "MissionsButton").gameObject.AddComponent<MenuButton>();
            Label(missionButton.transform, "Label", "MISSIONS");
            // The notifier sits on the hub button itself and keeps a reference to it. Its badge
            // starts hidden.
            var notifier = missionButton.gameObject.AddComponent<MissionNotifier>();
            notifier.missionButton = missionButton;
            Label(notifier.notification.transform, "Label", "MISSION COMPLETE!");
            notifier.notification.SetActive(false);

            // Mission list with the entry template.
            var listMenu = Prefabs.Menu(canvas, "MissionMenu");
            Label(listMenu.transform, "Title", "MISSIONS");
            // Before the list, which reads the missions as it is enabled.
            listMenu.gameObject.AddComponent<MissionManager>().missionDataList = Prefabs.Asset<MissionDataList>("Data/MissionDataList");
            var list = listMenu.gameObject.AddComponent<MissionListManager>();
            // The bar, host and drag area move into contentRoot in that order, each appended last.
            foreach (var part in new[] { list.missionBar, list.missionHost, list.dragArea }) part.SetParent(list.contentRoot, false);
            var entry = Prefabs.Child<Button>(listMenu.transform, "MissionEntryTemplate").gameObject.AddComponent<MissionEntry>();
            entry.menuButton = entry.gameObject.AddComponent<MenuButton>();
            entry.skillIcons = SkillIcons(entry.transform);
            entry.heroIcons = new Image[3];
            // Three hero icons, HeroIcon0 to HeroIcon2, under the entry's hero group.
            for (int i = 0; i < 3; i++) entry.heroIcons[i] = Prefabs.Child<Image>(entry.heroGroup.transform, "HeroIcon" + i);
            entry.levelRequirementLabel.transform.SetParent(entry.levelRequirementNotice.transform, false);
            Label(entry.setupButton.transform, "Label", "SET UP");
            Label(entry.speedUpButton.transform, "Label", "SPEED UP");
            Label(entry.resultButton.transform, "Label", "RESULTS");
            entry.gameObject.SetActive(false);
            // The entry stays inactive as the template the list copies.
            list.entryTemplate = entry.gameObject;

            // Mission details: skills, success rate, the hero panel's place and the deploy button.
            var detailsMenu = Prefabs.Menu(canvas, "MissionDetailsMenu");
            var details = detailsMenu.gameObject.AddComponent<MissionDetailsManager>();
            details.skillIcons = SkillIcons(details.transform);
            details.skillLabels = new Text[skills.Length];
            // skillLabels[i] is the COMBATRating to MEDICRating child for skills[i].
            for (int i = 0; i < skills.Length; i++) details.skillLabels[i] = Prefabs.Child<Text>(details.transform, skills[i] + "Rating");
            Label(details.deployButton.transform, "Label", "DEPLOY");
            // The button gets its own object name, and a click on it calls the details manager's
            // Deploy.
            details.deployButton.name = "MissionDeployButton";
            details.deployButton.onClick.AddListener(details.Deploy);
            // The hero card's mark for a hero picked for the mission (MenuHeroes builds the card), off until picked.
            var selected = canvas.GetComponentInChildren<HeroPanelManager>().originalCard.GetComponent<HeroCard>().selectedIcon;
            Label(selected.transform, "Label", "SELECTED");
            selected.SetActive(false);

            // Mission results: the log, the success rate counter and the outcome.
            var resultsMenu = Prefabs.Menu(canvas, "MissionResultsMenu");
            var results = resultsMenu.gameObject.AddComponent<MissionResultsManager>();
            results.contentRect.SetParent(results.scrollRect.transform, false);
            // The content rect goes into the scroll view and is used both as its content and as
            // the manager's contentPanel.
            results.scrollRect.content = results.contentRect;
            results.contentPanel = results.contentRect;
            // Each log template has four cells, named after MissionLogState values 0 to 3 plus
            // "Cell". It stays inactive for copying.
            GameObject LogTemplate(string name)
            {
                var log = Prefabs.Child<MissionLogRenderer>(resultsMenu.transform, name);
                log.cells = new GameObject[4];
                for (int i = 0; i < 4; i++) log.cells[i] = Prefabs.Child<Image>(log.transform, ((MissionLogState)i) + "Cell").gameObject;
                log.gameObject.SetActive(false);
                return log.gameObject;
            }
            results.eventMissionLogPrefab = LogTemplate("EventLogTemplate");
            // The event log template has no value label; the hero log template keeps its own.
            results.eventMissionLogPrefab.GetComponent<MissionLogRenderer>().logValueLabel = null;
            results.heroMissionLogPrefab = LogTemplate("HeroLogTemplate");
            results.skillsIcon = SkillIcons(results.transform);
            results.positiveLogSets = Prefabs.Asset<MissionLogSets>("Data/PositiveMissionLogSets");
            results.negativeLogSets = Prefabs.Asset<MissionLogSets>("Data/NegativeMissionLogSets");
            var rate = Prefabs.Child<SuccessRateRenderer>(results.transform, "SuccessRate");
            // The general feedback tweens the rate label itself, while the three other feedback
            // objects are separate children.
            rate.generalFeedback = rate.successRateLabel.gameObject.AddComponent<Tweener>();
            rate.positiveFeedback = Prefabs.Child<Tweener>(rate.transform, "PositiveFeedback");
            rate.negativeFeedback = Prefabs.Child<Tweener>(rate.transform, "NegativeFeedback");
            rate.specialFeedback = Prefabs.Child<Tweener>(rate.transform, "SpecialFeedback");
            // The positive, negative and special feedback objects start hidden. The rate label's
            // general feedback stays active.
            foreach (var feedback in new[] { rate.positiveFeedback, rate.negativeFeedback, rate.specialFeedback }) feedback.gameObject.SetActive(false);
            results.successRateRenderer = rate;
            Label(results.missionSuccessPanel.transform, "Label", "MISSION SUCCESS");
            Label(results.missionFailedPanel.transform, "Label", "MISSION FAILED");
            Label(results.endMissionButton.transform, "Label", "END MISSION");
            Label(results.skipButton.transform, "Label", "SKIP");
        }
    }
}
