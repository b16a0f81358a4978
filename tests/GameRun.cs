// Runs the player as the start does, in its own process with its own data folder, and gives back what it printed.
using System;
using System.Diagnostics;
using System.IO;

namespace Tests
{
    public sealed class GameRun : IDisposable
    {
        public readonly string DataDir = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));

        public string Play(string script, bool offline = false)
        {
            var info = new ProcessStartInfo("dotnet", "\"" + Path.Combine(AppContext.BaseDirectory, "Player.dll") + "\"")
            {
                RedirectStandardInput = true, RedirectStandardOutput = true, RedirectStandardError = true,
                WorkingDirectory = AppContext.BaseDirectory,
            };
            info.Environment["GAME_DATA_DIR"] = DataDir;
            info.Environment["GAME_OFFLINE"] = offline ? "1" : "0";
            using (var p = Process.Start(info))
            {
                var err = p.StandardError.ReadToEndAsync();
                p.StandardInput.Write(script.Replace("; ", "\n") + "\nquit\n");
                p.StandardInput.Close();
                string output = p.StandardOutput.ReadToEnd();
                p.WaitForExit();
                return output + err.Result;
            }
        }

        public void Dispose() { if (Directory.Exists(DataDir)) Directory.Delete(DataDir, true); }
    }
}
