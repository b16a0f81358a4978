// The hub's campaign: chapter list, episode list of a chapter and the combat setup before a level.
using UnityEngine;
using UnityEngine.UI;

namespace Player
{
    public static partial class Scenes
    {
        /// <summary>
        /// Builds the campaign: the hub's campaign button, the episode and chapter node templates,
        /// and the combat setup menu with its deploy button.
        /// </summary>
        static partial void MenuLevelSelect(Transform canvas)
        {
            Transform hub = canvas.Find("MainHubMenu");
            Label(Prefabs.Child<Button>(hub, "CampaignButton").gameObject.AddComponent<MenuButton>().transform, "Label", "CAMPAIGN");
            var chapterData = Prefabs.Asset<ChapterData>("Data/ChapterData");

            var episodes = Prefabs.Menu(canvas, "EpisodeSelectMenu").gameObject.AddComponent<EpisodeSelectManager>();
            var episode = Prefabs.Child<EpisodeNode>(episodes.transform, "EpisodeNode");
            // Index i pairs a lit star under activeImage with a gray star on the node itself, for
            // three stars.
            episode.stars = new GameObject[3];
            episode.grayStars = new GameObject[3];
            for (int i = 0; i < 3; i++)
            {
                episode.stars[i] = Label(episode.activeImage.transform, "Star" + i, "STAR").gameObject;
                episode.grayStars[i] = Prefabs.Child<Image>(episode.transform, "GrayStar" + i).gameObject;
            }
            // The stamina label sits under activeImage, so it only shows while that image is
            // active.
            episode.staminaLabel.transform.SetParent(episode.activeImage.transform, false);
            Label(episode.inactiveImage.transform, "Label", "LOCKED");
            episode.episodeSelectManager = episodes;
            episode.gameObject.SetActive(false);
            // The episode menu is built first because each chapter node needs a reference to it.
            episodes.episodeNodeTemplate = episode.gameObject;

            var levels = Prefabs.Menu(canvas, "LevelSelectMenu").gameObject.AddComponent<LevelSelectManager>();
            levels.chapterData = chapterData;
            var chapter = Prefabs.Child<ChapterNode>(levels.transform, "ChapterNode");
            chapter.chapterNameLabel.transform.SetParent(chapter.chapterNameRoot.transform, false);
            chapter.minStarsCountLabel.transform.SetParent(chapter.requirementRoot.transform, false);
            Label(chapter.lockedRoot.transform, "Label", "LOCKED");
            // Each chapter node holds both managers, the episode select and the level select.
            chapter.episodeSelectManager = episodes;
            chapter.levelSelectManager = levels;
            // This node stays inactive as the template that LevelSelectManager copies.
            chapter.gameObject.SetActive(false);
            levels.chapterNodeTemplate = chapter.gameObject;

            var setup = Prefabs.Menu(canvas, "CombatSetupMenu").gameObject.AddComponent<CombatSetupManager>();
            var stars = new GameObject[3];
            for (int i = 0; i < 3; i++) stars[i] = Label(setup.transform, "Star" + i, "STAR").gameObject;
            // The three setup stars are handed over through the private field "stars".
            Prefabs.Set(setup, "stars", stars);
            var deploy = Prefabs.Field<Button>(setup, "deployButton");
            Label(deploy.transform, "Label", "DEPLOY");
            // A click on DEPLOY calls the setup manager's LoadLevel.
            deploy.onClick.AddListener(setup.LoadLevel);
        }
    }
}
