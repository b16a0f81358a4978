// Stand-in for Unity's UnityEngine.SystemInfo: fixed device facts.
namespace UnityEngine
{
    public static class SystemInfo
    {
        public static string deviceModel => "Console Host";
        public static string operatingSystem => "Android OS 10 / API-29";
    }
}
