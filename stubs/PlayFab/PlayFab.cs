// Stand-in for the PlayFab SDK's PlayFabSettings and PlayFabError; PlayFab.DataModels only has to exist.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

namespace PlayFab
{
    public static class PlayFabSettings
    {
        /// <summary>A device id made once and kept under GAME_DATA_DIR/playfab/device-id.</summary>
        public static string DeviceUniqueIdentifier
        {
            get
            {
                string dir = Path.Combine(Host.DataDir, "playfab");
                string path = Path.Combine(dir, "device-id");
                if (!File.Exists(path))
                {
                    Directory.CreateDirectory(dir);
                    File.WriteAllText(path, Guid.NewGuid().ToString("N"));
                }
                return File.ReadAllText(path).Trim();
            }
        }
    }

    public class PlayFabError
    {
        public int HttpCode;
        public string ErrorMessage;
        public Dictionary<string, List<string>> ErrorDetails;
    }
}

namespace PlayFab.DataModels
{
    internal static class NamespaceHolder { }
}
