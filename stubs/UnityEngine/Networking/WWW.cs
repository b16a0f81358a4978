// Stand-in for Unity's UnityEngine.WWW: no outside network, a request is done at once with a network error and empty text.
namespace UnityEngine
{
    public class WWW
    {
        public string url;
        public bool isDone { get { return true; } }
        public string text { get { return ""; } }
        public string error { get { return "Cannot connect to destination host"; } }

        public WWW(string url) { this.url = url; }

        public static string EscapeURL(string s) { return System.Net.WebUtility.UrlEncode(s); }
    }
}
