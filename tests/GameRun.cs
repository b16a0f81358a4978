// Runs the player as the start does, in its own process with its own data folder, and gives back what it printed.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using Newtonsoft.Json;
using UnityEngine;

namespace Tests
{
    public sealed class GameRun : IDisposable
    {
        /// <summary>From a saved later launch (see Seed) to the main hub.</summary>
        public const string ToHub = "wait 3; call TitleStartButton.StartGame; wait 1";

        public readonly string DataDir = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));
        readonly Dictionary<string, object> prefs = new Dictionary<string, object>();

        public GameRun() { Directory.CreateDirectory(DataDir); }

        /// <summary>A player who has launched before: the first-time canvas is done and the save holds what change sets.</summary>
        public GameRun Seed(Action<PlayerData> change)
        {
            var data = JsonUtility.FromJson<PlayerData>(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Resources/InitData/PlayerData.json")));
            data.progress = 1;
            change?.Invoke(data);
            Save("PlayerSaveData", data);
            return Pref("InitLaunchCheck", 1);
        }

        /// <summary>Writes a save file as the game writes it.</summary>
        public GameRun Save(string file, object data)
        {
            File.WriteAllText(Path.Combine(DataDir, file), Encrypt.EncryptString(JsonUtility.ToJson(data)));
            return this;
        }

        public GameRun Pref(string key, object value)
        {
            prefs[key] = value;
            File.WriteAllText(Path.Combine(DataDir, "playerprefs.json"), JsonConvert.SerializeObject(prefs));
            return this;
        }

        /// <summary>Runs the commands ("; " separates them) from the start and returns what the player printed. With between,
        /// it runs script, calls between, then runs rest; lang sets the device language.</summary>
        public string Play(string script, bool offline = false, string lang = null, Action between = null, string rest = "")
        {
            var info = new ProcessStartInfo("dotnet", "\"" + Path.Combine(AppContext.BaseDirectory, "Player.dll") + "\"")
            {
                RedirectStandardInput = true, RedirectStandardOutput = true, RedirectStandardError = true,
                WorkingDirectory = AppContext.BaseDirectory,
            };
            info.Environment["GAME_DATA_DIR"] = DataDir;
            info.Environment["GAME_OFFLINE"] = offline ? "1" : "0";
            info.Environment["GAME_SEED"] = "1";
            if (lang != null) info.Environment["LANG"] = info.Environment["LC_ALL"] = lang;
            using (var p = Process.Start(info))
            {
                var err = p.StandardError.ReadToEndAsync();
                string output = "";
                if (between != null)
                {
                    p.StandardInput.Write(script.Replace("; ", "\n") + "\nwait 0\n");
                    p.StandardInput.Flush();
                    for (string line; (line = p.StandardOutput.ReadLine()) != null && line != "> wait 0"; ) output += line + "\n";
                    between();
                    script = rest;
                }
                p.StandardInput.Write(script.Replace("; ", "\n") + "\nquit\n");
                p.StandardInput.Close();
                output += p.StandardOutput.ReadToEnd();
                p.WaitForExit();
                return output + err.Result;
            }
        }

        /// <summary>The part of the output after the last occurrence of a command, e.g. the last "> show".</summary>
        public static string After(string output, string command)
        {
            int i = output.LastIndexOf("> " + command, StringComparison.Ordinal);
            return i < 0 ? "" : output.Substring(i);
        }

        public void Dispose() { if (Directory.Exists(DataDir)) Directory.Delete(DataDir, true); }
    }
}
