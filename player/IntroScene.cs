// The Intro scene: IntroStoryController with its story screens, its transition animation and its buttons.
using UnityEngine;

namespace Player
{
    public static partial class Scenes
    {
        /// <summary>
        /// Builds the Intro scene: a canvas holding the IntroStoryController, one label per story
        /// line handed to the controller as its screens, an Animator for its transition, the first
        /// level's data and the three button labels.
        /// </summary>
        static partial void IntroStory()
        {
            var canvas = new GameObject("Canvas").transform;
            var intro = Prefabs.Child<IntroStoryController>(canvas, "IntroStory");
            string[] story =
            {
                "Far out in space, a grid of blocks drifted toward the colonies.",
                "Enemies hid among the blocks, growing stronger with every wave.",
                "Buddy took his war pod out to meet them. The fight starts now!",
            };
            var screens = new GameObject[story.Length];
            for (int i = 0; i < story.Length; i++)
            {
                screens[i] = Label(intro.transform, "Story" + i, story[i]).gameObject;
                // Every screen starts inactive, so no story text shows until the controller turns
                // one on.
                screens[i].SetActive(false);
            }
            Prefabs.Set(intro, "scenes", screens);
            Prefabs.Set(intro, "transitionAnim", intro.gameObject.AddComponent<Animator>());
            // Resources.Load returns null when no LevelData asset sits at this path.
            Prefabs.Set(intro, "levelData", Resources.Load<LevelData>("LevelData/Chapter 0/C0L0"));
            // These are plain labels; no click listener is attached to them here.
            Label(canvas, "NextButton", "NEXT");
            Label(canvas, "PreviousButton", "BACK");
            Label(canvas, "SkipButton", "SKIP");
        }
    }
}
