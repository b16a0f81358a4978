// The scenes as the scene files would hold them, built in code: one method a scene.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Player
{
    public static partial class Scenes
    {
        /// <summary>
        /// Maps each scene name to its builder; the lookup uses the default string comparer, so
        /// names match exactly and case-sensitively, and a new scene needs both a method and an
        /// entry here.
        /// </summary>
        static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>
        {
            { "Splashscreen", Splashscreen },
            { "Preloader", Preloader },
            { "Menu", Menu },
            { "Intro", Intro },
            { "Game", Game },
        };

        /// <summary>
        /// Program.Run installs this as Host.SceneBuilder; an unknown name only logs an error, so
        /// the scene comes up empty instead of throwing.
        /// </summary>
        public static void Build(string scene)
        {
            if (builders.TryGetValue(scene, out var build)) build();
            else Debug.LogError("No scene named " + scene);
        }

        static void Splashscreen()
        {
            new GameObject("Splashscreen").AddComponent<global::Splashscreen>();
        }

        static void Preloader()
        {
            new GameObject("ResourcesManager").AddComponent<ResourcesManager>();
            var preloader = new GameObject("Preloader").AddComponent<global::Preloader>();
            // The launch canvas starts hidden, yet both button captions are filled in now, so they
            // are ready whenever it is shown.
            preloader.initLaunchCanvas.SetActive(false);
            Label(preloader.initLaunchCanvas.transform, "PlayAsGuestButton", "PLAY AS GUEST");
            Label(preloader.initLaunchCanvas.transform, "KTPlayLoginButton", "LOG IN");
        }

        static void Menu()
        {
            // Preloader, Menu, Intro and Game each make their own ResourcesManager before anything
            // else; Splashscreen makes none.
            new GameObject("ResourcesManager").AddComponent<ResourcesManager>();
            var canvas = new GameObject("Canvas").transform;
            var title = Prefabs.Menu(canvas, "TitleMenu");
            title.gameObject.AddComponent<TitleScreen>();
            Label(Prefabs.Child<TitleStartButton>(title.transform, "StartButton").transform, "Label", "TAP TO START");
            // The hub is shown under the title, which hides on a return from Game.
            foreach (string hub in new[] { "MainHubMenu", "NavigationMenu" })
            {
                var menu = Prefabs.Menu(canvas, hub);
                // Full opacity, so the hub shows as soon as the title drawn over it is gone.
                menu.canvasGroup.alpha = 1f;
                // Inserting at the title's index pushes the title one place down: with the title
                // at 0, the hub menus end up at 0 and 1 and the title at 2, so it is the last
                // child and is drawn on top.
                menu.transform.SetSiblingIndex(title.transform.GetSiblingIndex());
            }
            var levelUp = Prefabs.Menu(canvas, "PlayerLevelUpMenu").gameObject.AddComponent<LevelUpManager>();
            // Unity's bool conversion is false for a missing or destroyed PlayerDataManager, and
            // the renderer is then left null.
            levelUp.playerResourcesRenderer = PlayerDataManager.Instance ? PlayerDataManager.Instance.playerResourcesRenderer : null;
            // Each area adds its menus to the same canvas; Dialog comes last.
            MenuLevelSelect(canvas);
            MenuHeroes(canvas);
            MenuTech(canvas);
            MenuMissions(canvas);
            MenuDaily(canvas);
            MenuShop(canvas);
            MenuOnline(canvas);
            MenuSettings(canvas);
            Dialog(canvas);
        }

        // The hub's parts, one file an area (Menu*.cs).
        static partial void MenuLevelSelect(Transform canvas);
        static partial void MenuHeroes(Transform canvas);
        static partial void MenuTech(Transform canvas);
        static partial void MenuMissions(Transform canvas);
        static partial void MenuDaily(Transform canvas);
        static partial void MenuShop(Transform canvas);
        static partial void MenuOnline(Transform canvas);
        static partial void MenuSettings(Transform canvas);
        /// <summary>DialogMenu and DialogTriggerManager with their data (DialogParts.cs); Menu and Game both hold them.</summary>
        static partial void Dialog(Transform canvas);

        static void Intro()
        {
            new GameObject("ResourcesManager").AddComponent<ResourcesManager>();
            // ResourcesManager exists before the story or combat builder runs.
            IntroStory();
        }

        static void Game()
        {
            new GameObject("ResourcesManager").AddComponent<ResourcesManager>();
            Combat();
        }

        /// <summary>
        /// A partial void method with no body anywhere does nothing when called, so these calls are
        /// always legal.
        /// </summary>
        static partial void IntroStory();   // IntroScene.cs
        static partial void Combat();       // GameScene.cs

        /// <summary>A fixed label of the scene, such as a button's caption.</summary>
        public static UnityEngine.UI.Text Label(Transform parent, string name, string text)
        {
            // Caller passes the child's name as laid out under parent; the returned label lets
            // callers change it further.
            var label = Prefabs.Child<UnityEngine.UI.Text>(parent, name);
            label.text = text;
            return label;
        }
    }
}
