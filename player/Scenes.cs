// The scenes as the scene files would hold them, built in code: one method a scene.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Player
{
    public static class Scenes
    {
        static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>
        {
            { "Splashscreen", Splashscreen },
            { "Preloader", Preloader },
            { "Menu", Menu },
            { "Intro", Intro },
            { "Game", Game },
        };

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
            var preloader = new GameObject("Preloader").AddComponent<global::Preloader>();
            preloader.initLaunchCanvas.SetActive(false);
        }

        static void Menu() { }

        static void Intro() { }

        static void Game() { }
    }
}
