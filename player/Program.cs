// The start: does Unity's part. Builds scenes and prefabs in code, runs the frame loop and takes typed commands.
using System;
using System.IO;
using UnityEngine;

namespace Player
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            Console.OutputEncoding = System.Text.Encoding.UTF8;
            Run(Console.In, Console.Out);
            return 0;
        }

        /// <summary>Boots scene 0 and runs the commands read from input until quit or the end of input.</summary>
        public static void Run(TextReader input, TextWriter output)
        {
            Host.SceneBuilder = Scenes.Build;
            Host.PrefabLookup = Prefabs.Lookup;
            Host.Boot();
            var commands = new Commands(output);
            string line;
            while (!Host.QuitRequested && (line = input.ReadLine()) != null)
                commands.Execute(line);
            Host.Quit();
        }
    }
}
